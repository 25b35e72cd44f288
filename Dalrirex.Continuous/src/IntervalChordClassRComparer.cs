/*
 * Singleton ordering for IRelativeChordClassR values, supplying the interval-class comparer the
 * base class uses for each element.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class IntervalChordClassRComparer : ChordClassRComparerBase<IRelativeChordClassR, IIntervalClass>
  {
    public static readonly IntervalChordClassRComparer Instance = new IntervalChordClassRComparer();

    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

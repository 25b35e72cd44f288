/*
 * Singleton ordering for IRelativeChordClassS values, used by that interface's CompareTo, with the
 * interval-class comparer plugged into the base.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class IntervalChordClassSComparer : ChordClassSComparerBase<IRelativeChordClassS, IIntervalClass>
  {
    public static readonly IntervalChordClassSComparer Instance = new IntervalChordClassSComparer();

    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

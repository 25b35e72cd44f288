/*
 * Singleton ordering for IRelativeChordClassRB values, called from that interface's CompareTo,
 * with the interval-class comparer supplied to the base.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class RelativeChordClassRBComparer : ChordClassRBComparerBase<IRelativeChordClassRB, IIntervalClass>
  {
    public static readonly RelativeChordClassRBComparer Instance = new RelativeChordClassRBComparer();

    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

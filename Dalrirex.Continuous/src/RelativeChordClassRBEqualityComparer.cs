/*
 * Singleton equality comparer for IRelativeChordClassRB, called from that interface's Equals. The
 * base receives both an interval-class equality comparer and an interval-class comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class RelativeChordClassRBEqualityComparer : ChordClassRBEqualityComparerBase<IRelativeChordClassRB, IIntervalClass>
  {
    public static readonly RelativeChordClassRBEqualityComparer Instance = new RelativeChordClassRBEqualityComparer();

    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

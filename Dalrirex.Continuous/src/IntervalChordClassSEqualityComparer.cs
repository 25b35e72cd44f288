/*
 * Singleton equality comparer for IRelativeChordClassS, called from that interface's Equals. It
 * hands the base both an interval-class equality comparer and an interval-class comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class IntervalChordClassSEqualityComparer : ChordClassSEqualityComparerBase<IRelativeChordClassS, IIntervalClass>
  {
    public static readonly IntervalChordClassSEqualityComparer Instance = new IntervalChordClassSEqualityComparer();

    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

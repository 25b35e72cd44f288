/*
 * Singleton equality comparer for IRelativeChordClassR values. The base receives both an
 * interval-class equality comparer and an interval-class comparer, so it has an ordering available
 * as well as a match test.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class IntervalChordClassREqualityComparer : ChordClassREqualityComparerBase<IRelativeChordClassR, IIntervalClass>
  {
    public static readonly IntervalChordClassREqualityComparer Instance = new IntervalChordClassREqualityComparer();

    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
  }
}

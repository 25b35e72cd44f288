/*
 * Supplies a shared chord-shape equality comparer by handing the generic base
 * `IntervalEqualityComparer.Instance` as its rule for equal intervals.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  /// <summary>
  /// Compares chord shapes with interval equality.
  /// </summary>
  public class ChordShapeEqualityComparer : ChordShapeEqualityComparerBase<IChordShape, IInterval>
  {
    /// <summary>
    /// This class declares no instance fields, so one shared instance can be reused.
    /// </summary>
    public static readonly ChordShapeEqualityComparer Instance = new ChordShapeEqualityComparer();

    protected override IEqualityComparer<IInterval> _intervalEqualityComparer => IntervalEqualityComparer.Instance;
  }
}

/*
 * Singleton comparer for chord shapes; the base does the ordering, and this class only supplies
 * the interval comparer it needs.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class ChordShapeComparer : ChordShapeComparerBase<IChordShape, IInterval>
  {
    public static readonly ChordShapeComparer Instance = new ChordShapeComparer();

    protected override IComparer<IInterval> _intervalComparer => IntervalComparer.Instance;
  }
}

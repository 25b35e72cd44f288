/*
 * Orders chord scale shape degrees by interval, using an injected interval comparer, and then by
 * function. Null degrees sort before any non-null one, and two nulls tie.
 */
using Dalrirex.Infra;
using System.Collections.Generic;


namespace Dalrirex.Common
{
    public class ChordScaleShapeDegreeComparer<TIntv> : IComparer<IChordScaleShapeDegree<TIntv>>
    {
        private IComparer<TIntv> _intervalComparer { get; }

        public ChordScaleShapeDegreeComparer(IComparer<TIntv> intervalComparer)
        {
            _intervalComparer = intervalComparer;
        }

        public int Compare(
            IChordScaleShapeDegree<TIntv> x,
            IChordScaleShapeDegree<TIntv> y
        )
        {
            var xIsNull = x == null;
            var yIsNull = y == null;

            if (xIsNull && yIsNull) { return 0; }
            else if (xIsNull && !yIsNull) { return -1; }
            else if (!xIsNull && yIsNull) { return 1; }

            // The interval decides first. Function is consulted only when the intervals compare
            // equal.
            var byIntvs = _intervalComparer.Compare(x.Interval, y.Interval);
            if (byIntvs != 0) { return byIntvs; }

            // Enum comparison follows declaration order: None, ChordTone, HarmonicTension,
            // MelodicTension.
            return x.Function.CompareTo(y.Function);
        }
    }
}

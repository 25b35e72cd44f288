/*
 * Orders scale shapes by comparing their interval degree lists through CompareAlphabeticallyTo,
 * with the interval comparer supplied by subclasses.
 */
using Dalrirex.Infra;
using System.Collections.Generic;


namespace Dalrirex.Common
{
    public abstract class ScaleShapeComparerBase<TScl, TIntv> : IComparer<TScl> where TScl : IScaleShape<TIntv>
    {
        protected abstract IComparer<TIntv> _intervalComparer { get; }

        public int Compare(TScl x, TScl y)
        {
            var xIsNull = (x == null);
            var yIsNull = (y == null);

            // Two nulls tie, and a null shape ranks below any non-null shape.
            if (xIsNull && yIsNull) { return 0; }
            else if (xIsNull && !yIsNull) { return -1; }
            else if (!xIsNull && yIsNull) { return 1; }

            return (
                x.IntervalDegrees.CompareAlphabeticallyTo(
                    y.IntervalDegrees,
                    _intervalComparer
                )
            );
        }
    }
}

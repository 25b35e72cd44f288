/*
 * Orders scales by root pitch class and then by shape, with both comparers supplied by subclasses.
 * Null scales sort first.
 */
using System.Collections.Generic;


namespace Dalrirex.Common
{
    public abstract class ScaleComparerBase<TChord, TSclShp, TIntv, TPtchCls> :
        IComparer<TChord>
        where TChord : IScale<TIntv, TPtchCls, TSclShp>
        where TSclShp : IScaleShape<TIntv>
    {
        protected abstract IComparer<TPtchCls> _classComparer { get; }
        protected abstract IComparer<TSclShp> _shapeComparer { get; }

        public int Compare(TChord x, TChord y)
        {
            var xIsNull = (x == null);
            var yIsNull = (y == null);

            if (xIsNull && yIsNull) { return 0; }
            else if (xIsNull && !yIsNull) { return -1; }
            else if (!xIsNull && yIsNull) { return 1; }

            // The root decides first, so two scales on different roots never reach the shape
            // comparison.
            var byRootClasses = _classComparer.Compare(x.Root, y.Root);
            if (byRootClasses != 0) { return byRootClasses; }

            var byShapes = _shapeComparer.Compare(x.Shape, y.Shape);
            if (byShapes != 0) { return byShapes; }

            // Reached only when the root and the shape both compare equal.
            return 0;
        }
    }
}

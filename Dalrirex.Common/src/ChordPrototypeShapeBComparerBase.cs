/*
 * Orders chord shapes that carry an interval to the bass. Nulls sort first, then the bass interval
 * under the class comparer. The shape comparer decides only when the bass intervals tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

/// <summary>
/// Orders chords by the interval to the bass first, then by shape.
/// </summary>
public abstract class ChordPrototypeShapeBComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IComparer<TChord>
    where TChord : IChordPrototypeShapeB<TIntv, TPtchCls, TChordShape>
    where TChordShape : IChordShape<TIntv>
{
    protected abstract IComparer<TChordShape> _shapeComparer { get; }
    protected abstract IComparer<TPtchCls> _classComparer { get; }

    public int Compare(TChord? x, TChord? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return 0;
        if (xnull && !ynull)
            return -1;
        if (!xnull && ynull)
            return 1;

        // IntervalToBass has the class type parameter, so the class comparer orders it.
        int result = _classComparer.Compare(x!.IntervalToBass, y!.IntervalToBass);
        if (result != 0)
            return result;

        return _shapeComparer.Compare(x!.Shape, y!.Shape);
    }
}

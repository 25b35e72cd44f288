/*
 * Orders chord shapes by the shape comparer alone, after placing nulls before any non-null chord.
 * Two chords whose shapes compare as 0 tie whatever their bass interval.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

/// <summary>
/// Orders chords by shape alone; any bass interval is ignored.
/// </summary>
public abstract class ChordPrototypeShapeComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IComparer<TChord>
    where TChord : IChordPrototypeShape<TIntv, TPtchCls, TChordShape> 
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

        // Non-null chords are handed straight to the shape comparer, so its order is this
        // comparer's order.
        return _shapeComparer.Compare(x!.Shape, y!.Shape);
    }
}

/*
 * Orders chord shapes by their intervals alone, with each side sorted by the pitch comparer before
 * CompareAlphabeticallyTo. A null shape sorts before any non-null one, and two nulls compare as 0.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassShapeComparerBase<TChrd, TPtchCls> : IComparer<TChrd>
    where TChrd : IChordClassShape<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TChrd? x, TChrd? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return 0;
        if (xnull && !ynull)
            return -1;
        if (!xnull && ynull)
            return 1;

        var xClasses = x!.Intervals.Order(_pitchComparer).ToList();
        var yClasses = y!.Intervals.Order(_pitchComparer).ToList();

        return xClasses.CompareAlphabeticallyTo(yClasses, _pitchComparer);
    }
}

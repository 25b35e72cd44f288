/*
 * Orders chord shapes by comparing their interval lists with the subclass's interval comparer, and
 * puts a null chord before any non-null one.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordShapeComparerBase<TChord, TIntv> : IComparer<TChord>
    where TChord : IChordShape<TIntv>
{
    protected abstract IComparer<TIntv> _intervalComparer { get; }


    public int Compare(TChord? x, TChord? y)
    {
        bool isXNull = x is null;
        bool isYNull = y is null;
        if (isXNull && isYNull)
        {
            return 0;
        }
        else if (isXNull && !isYNull)
        {
            return -1;
        }
        else if (!isXNull && isYNull)
        {
            return 1;
        }
        // Both chords are non-null from here on.
        return x!.Intervals.CompareAlphabeticallyTo(y!.Intervals, _intervalComparer);
    }
}

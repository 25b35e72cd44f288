/*
 * Orders chords of type TChrdCls for sorting. A null chord sorts first, then chords are ranked by
 * Bass, then by Soprano, then by their tone classes. Bass and soprano go through the pitch
 * comparer and the tone classes through the pitch-class comparer, both supplied by subclasses.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassBxSxComparerBase<TChrdCls, TPtch, TPtchCls> : IComparer<TChrdCls>
    where TChrdCls : IChordClassBxSx<TPtch, TPtchCls>
    where TPtch : TPtchCls
{
    protected abstract IComparer<TPtch> _pitchComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchClassComparer { get; }

    public int Compare(TChrdCls? x, TChrdCls? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        // Two nulls compare as 0, so Compare(null, c) is -1 and Compare(c, null) is 1.
        if (xnull && ynull)
            return 0;
        if (xnull && !ynull)
            return -1;
        if (!xnull && ynull)
            return 1;

        int result = _pitchComparer.Compare(x!.Bass, y!.Bass);
        if (result != 0)
            return result;

        result = _pitchComparer.Compare(x.Soprano, y.Soprano);
        if (result != 0)
            return result;

        // Both sides are sorted first, so the order in which ToneClasses enumerates does not reach
        // CompareAlphabeticallyTo.
        var xClasses = x.ToneClasses
            .Order(_pitchClassComparer)
            .ToList();
        var yClasses = y.ToneClasses
            .Order(_pitchClassComparer)
            .ToList();

        return xClasses.CompareAlphabeticallyTo(yClasses, _pitchClassComparer);
    }
}

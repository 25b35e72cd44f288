/*
 * Orders values by bass class, then by the soprano as a full pitch, then by the voice lists as
 * classes; a subclass supplies two comparers because TPtch and TPtchCls differ. Null precedes
 * non-null and two nulls tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBSxComparerBase<TChrdCls, TPtch, TPtchCls> : IComparer<TChrdCls>
    where TChrdCls : IVoiceChordClassBSx<TPtch, TPtchCls>
    where TPtch : TPtchCls
{
    protected abstract IComparer<TPtch> _pitchComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchClassComparer { get; }

    public int Compare(TChrdCls x, TChrdCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;


        var pitchClassCompare = _pitchClassComparer.Compare(x.BassClass, y.BassClass);

        if (pitchClassCompare is not 0)
            return pitchClassCompare;

        // Soprano goes through _pitchComparer, the only step here that compares TPtch values
        // rather than classes.
        var pitchCompare = _pitchComparer.Compare(x.Soprano, y.Soprano);

        if (pitchCompare is not 0)
            return pitchCompare;

        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchClassComparer);
    }
}

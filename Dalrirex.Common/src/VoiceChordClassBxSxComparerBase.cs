/*
 * Orders values by bass pitch, then soprano pitch, then voice lists compared as classes; nulls
 * sort first. Both outer voices use the pitch comparer, while the voice list uses the class
 * comparer.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBxSxComparerBase<TChrdCls, TPtch, TPtchCls> : IComparer<TChrdCls>
    where TChrdCls : IVoiceChordClassBxSx<TPtch, TPtchCls>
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

        var voiceCompare = _pitchComparer.Compare(x.Bass, y.Bass);

        if (voiceCompare is not 0)
            return voiceCompare;

        voiceCompare = _pitchComparer.Compare(x.Soprano, y.Soprano);

        if (voiceCompare is not 0)
            return voiceCompare;

        // Only reached when both bass and soprano pitches tie; the class comparer decides from
        // here.
        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchClassComparer);
    }
}

/*
 * Orders values by soprano class, then by voice lists, with a pitch-class comparer from a
 * subclass; null sorts before non-null and two nulls tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;
public abstract class VoiceChordClassSComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassS<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;

        var sopranoCompare = _pitchComparer.Compare(x.SopranoClass, y.SopranoClass);

        if (sopranoCompare is not 0)
            return sopranoCompare;

        // Voice lists decide only when soprano classes tie; they are passed as stored, without
        // sorting.
        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

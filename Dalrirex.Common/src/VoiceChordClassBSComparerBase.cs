/*
 * Orders values by bass class, then soprano class, then their voice lists, using the subclass's
 * pitch comparer for every step; a null sorts before any non-null value and two nulls tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBSComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassBS<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;

        var pitchClassCompare = _pitchComparer.Compare(x.BassClass, y.BassClass);
        if (pitchClassCompare is not 0)
            return pitchClassCompare;

        pitchClassCompare = _pitchComparer.Compare(x.SopranoClass, y.SopranoClass);
        if (pitchClassCompare is not 0)
            return pitchClassCompare;

        // Reached only when bass and soprano both tie, so the voice lists decide the remaining
        // order.
        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

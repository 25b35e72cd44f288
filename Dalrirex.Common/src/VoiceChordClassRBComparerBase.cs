/*
 * Orders values by root, then bass class, then voice lists, all with one pitch-class comparer from
 * a subclass; a null sorts before any non-null value and two nulls tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassRBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassRB<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;

        var rootCompare = _pitchComparer.Compare(x.Root, y.Root);
        if (rootCompare is not 0)
            return rootCompare;

        // The root result variable is reused for the bass-class step; a nonzero result still ends
        // the comparison.
        rootCompare = _pitchComparer.Compare(x.BassClass, y.BassClass);
        if (rootCompare is not 0)
            return rootCompare;

        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

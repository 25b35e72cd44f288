/*
 * Orders values by root and then by their voice lists, using a pitch-class comparer from a
 * subclass; nulls sort before non-null values and two nulls compare as 0.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassRComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassR<TPtchCls>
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

        // Reached only when roots tie.
        var c1 = x.Voices;
        var c2 = y.Voices;

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

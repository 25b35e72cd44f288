/*
 * Orders values by their voice lists alone, sorting each list with the subclass's pitch comparer
 * first so stored order is ignored; nulls sort before non-null values.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassShapeComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassShape<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;

        // Both lists are materialized after sorting, before the comparison.
        var c1 = x.Voices.Order(_pitchComparer).ToList();
        var c2 = y.Voices.Order(_pitchComparer).ToList();

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

/*
 * Orders values by their interval to the bass, then by their voice lists after sorting both; nulls
 * sort first. Sorting makes the result independent of how each voice list is stored.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassShapeBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassShapeB<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return 0;

        if (xNull && !yNull) return -1;

        if (!xNull && yNull) return +1;

        var bassCompare = _pitchComparer.Compare(x.IntervalToBass, y.IntervalToBass);

        if (bassCompare is not 0)
            return bassCompare;

        // ToList materializes each sorted sequence before the list comparison.
        var c1 = x.Voices.Order(_pitchComparer).ToList();
        var c2 = y.Voices.Order(_pitchComparer).ToList();

        return c1.CompareAlphabeticallyTo(c2, _pitchComparer);
    }
}

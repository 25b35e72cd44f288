/*
 * Orders voice chord classes by their voice lists alone, compared in order with the pitch comparer
 * a subclass supplies, and null sorts before any chord.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;


public abstract class VoiceChordClassComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClass<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }


    /// <summary>
    /// Null sorts first, then the voice lists are compared in order.
    /// </summary>
    public int Compare(TInvCls? x, TInvCls? y)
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

        // Only the voices are read here, so two chords whose voice lists tie compare as 0.
        var xs = x!.Voices;
        var ys = y!.Voices;
        return xs.CompareAlphabeticallyTo(ys, _pitchComparer);
    }
}

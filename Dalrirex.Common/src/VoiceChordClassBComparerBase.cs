/*
 * Orders voice chord classes: null comes before any chord, then the bass classes are compared with
 * the subclass's pitch comparer, and the voice lists are compared item by item in order with the
 * same comparer.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IVoiceChordClassB<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }


    /// <summary>
    /// Orders by bass class first, and the voice lists break ties.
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
        // The voice lists are read only when the bass classes tie.
        int result = _pitchComparer.Compare(x!.BassClass, y!.BassClass);
        if (result != 0)
        {
            return result;
        }
        var xs = x.Voices;
        var ys = y.Voices;
        return xs.CompareAlphabeticallyTo(ys, _pitchComparer);
    }
}

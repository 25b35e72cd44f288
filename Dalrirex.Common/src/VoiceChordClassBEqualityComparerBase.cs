/*
 * Decides equality and hash codes for values holding a bass class and a voice list, delegating
 * each pitch-class test to the comparer a subclass supplies. Equals and GetHashCode read the same
 * parts, keeping equal values on equal hashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls> where TInvCls : IVoiceChordClassB<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        // Bass is checked first and short-circuits; voices must then match in count and in order.
        return

            _pitchClassEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.BassClass) * 17);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

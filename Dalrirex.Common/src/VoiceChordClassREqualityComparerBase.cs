/*
 * Tests equality and hashing of values by root and voice list through a pitch-class comparer a
 * subclass supplies. A null equals only another null; otherwise roots must match before voices are
 * compared in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassREqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls> where TInvCls : IVoiceChordClassR<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchClassEqualityComparer.Equals(x.Root, y.Root) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.Root) * 17);

        // Voices are added in stored order, mirroring the order-sensitive SequenceEqual in Equals.
        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

/*
 * Tests equality and hashing by soprano class and voice list, using a pitch-class comparer a
 * subclass supplies. Two nulls are equal, one null is not, and voices must match position by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassSEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IVoiceChordClassS<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchClassEqualityComparer.Equals(x.SopranoClass, y.SopranoClass) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        // Soprano hash is scaled by 17 before the voice hashes are added in order.
        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.SopranoClass) * 17);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

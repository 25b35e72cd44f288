/*
 * Tests equality and builds hash codes from bass class, soprano class and the voice list, all
 * through the pitch-class comparer a subclass provides. Both methods read the same three parts, so
 * equal values hash the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBSEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IVoiceChordClassBS<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchClassEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            _pitchClassEqualityComparer.Equals(x.SopranoClass, y.SopranoClass) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        // Bass and soprano hashes are scaled by different factors, 17 and 19, so swapping those
        // two classes changes the added terms; voices are then added in stored order.
        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.BassClass) * 17);
        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.SopranoClass) * 19);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

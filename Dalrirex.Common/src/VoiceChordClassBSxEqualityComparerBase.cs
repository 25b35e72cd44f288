/*
 * Checks equality and hashing of values holding a bass class, a soprano pitch and a voice list of
 * classes; a subclass supplies one comparer for pitches and one for classes. The same three parts
 * feed both methods, so equal values give equal hashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBSxEqualityComparerBase<TChrdCls, TPtch, TPtchCls> : IEqualityComparer<TChrdCls>
    where TChrdCls : IVoiceChordClassBSx<TPtch, TPtchCls>
    where TPtch : TPtchCls
{
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TChrdCls x, TChrdCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchClassEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            _pitchEqualityComparer.Equals(x.Soprano, y.Soprano) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrdCls chord)
    {
        var hash = new HashCode();

        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.BassClass) * 17);
        // Soprano hashes with the pitch comparer, matching the pitch-level test in Equals; the 19
        // factor keeps it apart from the bass term's 17.
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Soprano) * 19);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

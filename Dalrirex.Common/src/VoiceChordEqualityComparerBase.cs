/*
 * Counts voice chords as equal when their sorted voice lists match position by position under the
 * subclass's pitch comparer. Doubled voices count, so C, C, E is not equal to C, E, E.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordEqualityComparerBase<TChord, TPtch> : IEqualityComparer<TChord>
    where TChord : IVoiceChord<TPtch>
{
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }


    public bool Equals(TChord? x, TChord? y)
    {
        bool isXNull = x is null;
        bool isYNull = y is null;
        if (isXNull && isYNull)
        {
            return true;
        }
        else if (isXNull || isYNull)
        {
            return false;
        }
        return x!.Voices.SequenceEqual(y!.Voices, _pitchEqualityComparer);
    }


    public int GetHashCode([DisallowNull] TChord chord)
    {
        HashCode hashCode = new();
        // Every voice adds its hash in list order, matching SequenceEqual, so equal chords give
        // equal hashes.
        foreach (TPtch tone in chord.Voices)
        {
            hashCode.Add(_pitchEqualityComparer.GetHashCode(tone!));
        }
        return hashCode.ToHashCode();
    }
}

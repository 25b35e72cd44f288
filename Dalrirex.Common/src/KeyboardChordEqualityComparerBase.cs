/*
 * Counts keyboard chords as equal only when the left hands and then the right hands match pitch by
 * pitch, in order, under the subclass's pitch comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;


public abstract class KeyboardChordEqualityComparerBase<TChord, TPtch> : IEqualityComparer<TChord>
    where TChord : IKeyboardChord<TPtch>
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
        return x!.LeftHand.SequenceEqual(y!.LeftHand, _pitchEqualityComparer) &&
               x.RightHand.SequenceEqual(y.RightHand, _pitchEqualityComparer);
    }


    public int GetHashCode([DisallowNull] TChord chord)
    {
        HashCode hashCode = new();
        foreach (TPtch tone in chord.LeftHand)
        {
            // Left-hand hashes are multiplied by 13 and right-hand hashes by 17, so moving a pitch
            // from one hand to the other usually changes the hash. For example, a pitch hashing to
            // 2 adds 26 on the left but 34 on the right. Equal chords still hash alike.
            hashCode.Add(_pitchEqualityComparer.GetHashCode(tone!) * 13);
        }
        foreach (TPtch tone in chord.RightHand)
        {
            hashCode.Add(_pitchEqualityComparer.GetHashCode(tone!) * 17);
        }
        return hashCode.ToHashCode();
    }
}

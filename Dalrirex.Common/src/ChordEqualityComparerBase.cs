/*
 * Compares chords by their tone lists position by position and hashes those tones in the same
 * order. It does no sorting, so it relies on the order each chord already keeps its tones in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordEqualityComparerBase<TChord, TPtch> : IEqualityComparer<TChord> where TChord : IChord<TPtch> {
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }
    public bool Equals(TChord x, TChord y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return true;
        if (xn && !yn) return false;
        if (!xn && yn) return false;
        // Unlike the class comparers, nothing is sorted here, so [C, E] and [E, C] are unequal.
        return x.Tones.SequenceEqual(y.Tones, _pitchEqualityComparer);
    }
    public int GetHashCode([DisallowNull] TChord chord) {
        var hc = new HashCode();
        foreach (var tone in chord.Tones) {
            hc.Add(_pitchEqualityComparer.GetHashCode(tone));
        }
        return hc.ToHashCode();
    }
}

/*
 * Two chord classes are equal when bass class, soprano pitch and the sorted tone-class sequence
 * all match. Hashes are built from those same three parts, so equal chords get equal hashes.
 * Subclasses provide the comparers for pitches and pitch classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordClassBSxEqualityComparerBase<TChrdCls, TPtch, TPtchCls> : IEqualityComparer<TChrdCls> where TChrdCls : IChordClassBSx<TPtch, TPtchCls> where TPtch : TPtchCls {
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchClassComparer { get; }
    public bool Equals(TChrdCls x, TChrdCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return true;
        if (xn && !yn) return false;
        if (!xn && yn) return false;
        if (!_pitchClassEqualityComparer.Equals(x.BassClass, y.BassClass)) return false;
        // The soprano is compared as a full pitch with the pitch comparer, not as a class, so two
        // sopranos of the same class that the pitch comparer tells apart make the chords unequal.
        if (!_pitchEqualityComparer.Equals(x.Soprano, y.Soprano)) return false;
        var xTones = x.ToneClasses.Order(_pitchClassComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchClassComparer).ToList();
        return xTones.SequenceEqual(yTones, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrdCls chord) {
        var hc = new HashCode();
        hc.Add(_pitchClassEqualityComparer.GetHashCode(chord.BassClass) * 17);
        // The soprano hash uses the pitch comparer, which matches the soprano check in Equals.
        hc.Add(_pitchEqualityComparer.GetHashCode(chord.Soprano) * 19);
        foreach (var tone in chord.ToneClasses.Order(_pitchClassComparer)) {
            hc.Add(_pitchClassEqualityComparer.GetHashCode(tone));
        }
        return hc.ToHashCode();
    }
}

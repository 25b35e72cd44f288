/*
 * Gives equality and hashing for chords with both a bass and a soprano class, so they can key hash
 * sets and dictionaries. A subclass supplies a pitch equality comparer and a pitch comparer for
 * sorting tones, and the two must agree or equal chords could hash differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordClassBSEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls> where TInvCls : IChordClassBS<TPtchCls> {
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    /// <summary>
    /// Bass, soprano and tone set must all match, and this order matches the comparer.
    /// </summary>
    public bool Equals(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return true;
        if (xn && !yn) return false;
        if (!xn && yn) return false;
        if (!_pitchEqualityComparer.Equals(x.BassClass, y.BassClass)) return false;
        if (!_pitchEqualityComparer.Equals(x.SopranoClass, y.SopranoClass)) return false;
        // Sorting with _pitchComparer lets SequenceEqual ignore set order, and the cheaper bass
        // and soprano checks above already return false early.
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        return xTones.SequenceEqual(yTones, _pitchEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord) {
        var hc = new HashCode();
        // The bass and soprano get different multipliers so that swapping them changes the hash.
        hc.Add(_pitchEqualityComparer.GetHashCode(chord.BassClass) * 17);
        hc.Add(_pitchEqualityComparer.GetHashCode(chord.SopranoClass) * 19);
        // Tones are hashed in sorted order, matching Equals, so two chords whose sets enumerate
        // differently still hash alike.
        foreach (var tone in chord.ToneClasses.Order(_pitchComparer)) {
            hc.Add(_pitchEqualityComparer.GetHashCode(tone));
        }
        return hc.ToHashCode();
    }
}

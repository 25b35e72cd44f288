/*
 * Matches chord classes on soprano class first and then on their tone classes sorted with
 * _pitchComparer; bass is ignored. The hash covers the same parts, so equal chords hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordClassSEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls> where TInvCls : IChordClassS<TPtchCls> {
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    public bool Equals(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return true;
        if (xn && !yn) return false;
        if (!xn && yn) return false;
        // This check runs before any sorting, so chords whose soprano classes differ never reach
        // the sort.
        if (!_pitchEqualityComparer.Equals(x.SopranoClass, y.SopranoClass)) return false;
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        return xTones.SequenceEqual(yTones, _pitchEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord) {
        var hc = new HashCode();
        // The soprano class is hashed separately from the tones, which matches the extra soprano
        // check in Equals.
        hc.Add(_pitchEqualityComparer.GetHashCode(chord.SopranoClass) * 17);
        foreach (var tone in chord.ToneClasses.Order(_pitchComparer)) {
            hc.Add(_pitchEqualityComparer.GetHashCode(tone));
        }
        return hc.ToHashCode();
    }
}

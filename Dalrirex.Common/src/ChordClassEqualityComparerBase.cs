/*
 * Two chord classes are equal when their tone classes, sorted with _pitchComparer, match one for
 * one; root, bass and soprano play no part. The hash is built from the same sorted tones, so it
 * does not depend on the order the collection yields them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordClassEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls> where TInvCls : IChordClass<TPtchCls> {
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    public bool Equals(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return true;
        if (xn && !yn) return false;
        if (!xn && yn) return false;
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        // The counts must match as well, because SequenceEqual fails when one list is longer.
        return xTones.SequenceEqual(yTones, _pitchEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord) {
        var hc = new HashCode();
        foreach (var tone in chord.ToneClasses.Order(_pitchComparer)) {
            hc.Add(_pitchEqualityComparer.GetHashCode(tone));
        }
        return hc.ToHashCode();
    }
}

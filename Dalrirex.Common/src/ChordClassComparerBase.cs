/*
 * Orders chord classes by their tone classes alone: each chord's tones are sorted with
 * _pitchComparer, and the two lists are then compared with CompareAlphabeticallyTo. A null chord
 * sorts first.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls> where TInvCls : IChordClass<TPtchCls> {
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    public int Compare(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        return xTones.CompareAlphabeticallyTo(yTones, _pitchComparer);
    }
}

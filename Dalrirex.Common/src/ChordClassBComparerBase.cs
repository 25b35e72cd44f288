/*
 * Orders chords that have a bass class. Null sorts first, then the bass class decides, then the
 * tone classes taken as a sorted sequence, all under a pitch-class comparer that a subclass
 * supplies.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls> where TInvCls : IChordClassB<TPtchCls> {
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    /// <summary>
    /// The bass class is compared first, and the tone sets only break ties.
    /// </summary>
    public int Compare(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        int bassCmp = _pitchComparer.Compare(x.BassClass, y.BassClass);
        if (bassCmp != 0) return bassCmp;
        // Both tone sets are sorted first, so the order in which a set enumerates its tones cannot
        // change the result.
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        return xTones.CompareAlphabeticallyTo(yTones, _pitchComparer);
    }
}

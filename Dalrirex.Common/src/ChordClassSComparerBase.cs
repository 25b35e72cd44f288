/*
 * Orders chords that have a soprano class. Null sorts before non-null, then the soprano class
 * decides, then the sorted tone classes, using a comparer a subclass supplies.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassSComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls> where TInvCls : IChordClassS<TPtchCls> {
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }
    /// <summary>
    /// The soprano class is compared first, and the tone sets only break ties.
    /// </summary>
    public int Compare(TInvCls x, TInvCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        int sopCmp = _pitchComparer.Compare(x.SopranoClass, y.SopranoClass);
        if (sopCmp != 0) return sopCmp;
        // Sorting both sets first keeps the result independent of how each set enumerates its
        // tones.
        var xTones = x.ToneClasses.Order(_pitchComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchComparer).ToList();
        return xTones.CompareAlphabeticallyTo(yTones, _pitchComparer);
    }
}

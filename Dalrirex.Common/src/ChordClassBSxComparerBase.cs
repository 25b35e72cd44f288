/*
 * Orders chord classes by bass class, then by soprano pitch, then by their tone classes sorted and
 * compared with CompareAlphabeticallyTo. A null chord sorts before any non-null one, and two nulls
 * tie.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassBSxComparerBase<TChrdCls, TPtch, TPtchCls> : IComparer<TChrdCls> where TChrdCls : IChordClassBSx<TPtch, TPtchCls> where TPtch : TPtchCls {
    protected abstract IComparer<TPtch> _pitchComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchClassComparer { get; }
    public int Compare(TChrdCls x, TChrdCls y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        int bassCmp = _pitchClassComparer.Compare(x.BassClass, y.BassClass);
        if (bassCmp != 0) return bassCmp;
        int sopCmp = _pitchComparer.Compare(x.Soprano, y.Soprano);
        if (sopCmp != 0) return sopCmp;
        // Both tone lists are sorted first, so the result does not depend on the order the
        // collections yield their tones in.
        var xTones = x.ToneClasses.Order(_pitchClassComparer).ToList();
        var yTones = y.ToneClasses.Order(_pitchClassComparer).ToList();
        return xTones.CompareAlphabeticallyTo(yTones, _pitchClassComparer);
    }
}

/*
 * Orders chords by Root and then by their tone classes, with each side sorted by the pitch
 * comparer before the final comparison. A null chord sorts before any non-null one, and two nulls
 * compare as 0.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassRComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IChordClassR<TPtchCls>
{
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public int Compare(TInvCls? x, TInvCls? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return 0;
        if (xnull && !ynull)
            return -1;
        if (!xnull && ynull)
            return 1;

        // Root decides first, and the tone classes are read only on a tie.
        int result = _pitchComparer.Compare(x!.Root, y!.Root);
        if (result != 0)
            return result;

        var xClasses = x.ToneClasses.Order(_pitchComparer).ToList();
        var yClasses = y.ToneClasses.Order(_pitchComparer).ToList();

        return xClasses.CompareAlphabeticallyTo(yClasses, _pitchComparer);
    }
}

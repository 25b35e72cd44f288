/*
 * Orders chords by Root, then by BassClass, then by their sorted tone classes, with a null chord
 * before any non-null one. All three steps use the single pitch comparer that subclasses supply.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassRBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IChordClassRB<TPtchCls>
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

        int result = _pitchComparer.Compare(x!.Root, y!.Root);
        if (result != 0)
            return result;

        result = _pitchComparer.Compare(x.BassClass, y.BassClass);
        if (result != 0)
            return result;

        // Sorting both sides first means chords that hold the same tone classes in different
        // enumeration orders reach CompareAlphabeticallyTo as identical lists.
        var xClasses = x.ToneClasses
            .Order(_pitchComparer)
            .ToList();
        var yClasses = y.ToneClasses
            .Order(_pitchComparer)
            .ToList();

        return xClasses.CompareAlphabeticallyTo(yClasses, _pitchComparer);
    }
}

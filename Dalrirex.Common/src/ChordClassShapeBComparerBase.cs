/*
 * Orders chord shapes first by IntervalToBass and then by their intervals, with both lists sorted
 * by the one comparer before the final comparison. A null shape sorts before a non-null one.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassShapeBComparerBase<TInvCls, TPtchCls> : IComparer<TInvCls>
    where TInvCls : IChordClassShapeB<TPtchCls>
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

        int result = _pitchComparer.Compare(x!.IntervalToBass, y!.IntervalToBass);
        if (result != 0)
            return result;

        // Sorting both lists makes the outcome independent of how Intervals enumerates, so a shape
        // built from its intervals in reverse ranks the same.
        var xClasses = x.Intervals.Order(_pitchComparer).ToList();
        var yClasses = y.Intervals.Order(_pitchComparer).ToList();

        return xClasses.CompareAlphabeticallyTo(yClasses, _pitchComparer);
    }
}

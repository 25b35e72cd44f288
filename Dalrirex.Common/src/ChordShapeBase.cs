/*
 * Stores a chord shape as its intervals, sorted by the subclass's Comparer with duplicates
 * dropped, so the highest interval is last and serves as the soprano.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class ChordShapeBase<TIntv> : IChordShape<TIntv>
    where TIntv : IHasIdentityElement
{
    protected abstract IEqualityComparer<TIntv> EqualityComparer { get; }
    protected abstract IComparer<TIntv> Comparer { get; }



    public IReadOnlyList<TIntv> Intervals { get; }

    /// <summary>
    /// On a chord with no intervals, Last throws InvalidOperationException.
    /// </summary>
    public TIntv SopranoInterval => Intervals.Last();




    public ChordShapeBase(IEnumerable<TIntv> tones)
    {
        // Sorting first puts equal intervals next to each other, and Distinct keeps the first of
        // each. Comparer and EqualityComparer are read here during base construction, so overrides
        // must not rely on fields set in a subclass constructor body.
        Intervals = tones.Order(Comparer).Distinct(EqualityComparer).ToArray();
    }


    public override string ToString()
    {
        return "[ " + string.Join(" ", Intervals.Select(t => t.ToString())) + " ]";
    }
}

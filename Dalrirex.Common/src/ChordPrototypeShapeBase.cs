/*
 * Describes a chord shape by an optional bass interval class, while the intervals themselves come
 * from the Shape each subclass supplies. ToString prints the bass followed by " | " when one is
 * set, then the shape's intervals in their enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Infra;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordPrototypeShapeBase<TIntv, TIntvCls> : IChordPrototypeShape<TIntv, TIntvCls, IChordShape<TIntv>>
    where TIntv : IGetEquivalenceRatio
    where TIntvCls : class
{
    protected abstract IEqualityComparer<TIntvCls> ToneClassEqualityComparer { get; }

    public abstract IChordShape<TIntv> Shape { get; }
    public TIntvCls IntervalToBass { get; }
    /// <summary>
    /// Intervals and Contains both go through Shape, which each subclass supplies.
    /// </summary>
    public IReadOnlyCollection<TIntv> Intervals => Shape.Intervals;

    protected ChordPrototypeShapeBase(TIntvCls bass = null!)
    {
        IntervalToBass = bass;
    }

    public bool Contains(TIntv interval)
        => Intervals.Contains(interval);

    public override string ToString()
    {
        // With no bass and intervals printing 0, 3 and 7 the result is "{ 0 3 7 }". A bass
        // printing 0 would make it "{ 0 | 0 3 7 }" if the shape also holds that interval.
        string bassStr = IntervalToBass == null ? string.Empty : $"{IntervalToBass} | ";
        return $"{{ {bassStr}" + string.Join(" ", Shape.Intervals.Select(t => t.ToString())) + " }";
    }
}

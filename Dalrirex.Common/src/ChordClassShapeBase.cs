/*
 * Holds a chord shape as a set of intervals plus an optional bass interval, with interval equality
 * and ordering supplied by subclasses. The constructor adds the bass to the set, so Intervals
 * includes it whenever one is given. ToString prints the bass on its own before the remaining
 * intervals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordClassShapeBase<TIntvCls> : IChordClassShape<TIntvCls>
    where TIntvCls : class
{
    protected abstract IEqualityComparer<TIntvCls> EqualityComparer { get; }
    protected abstract IComparer<TIntvCls> Comparer { get; }

    /// <summary>
    /// Duplicates collapse under EqualityComparer, so an interval given twice, or given as both a
    /// tone and the bass, appears once.
    /// </summary>
    protected HashSet<TIntvCls> _intervals;
    protected TIntvCls _bassClass;
    public IReadOnlyCollection<TIntvCls> Intervals => _intervals;
    /// <summary>
    /// Throws when the shape was built without a bass.
    /// </summary>
    public TIntvCls IntervalToBass => _bassClass ?? throw new Exception("Should not happend");

    public ChordClassShapeBase(IEnumerable<TIntvCls> tones, TIntvCls bass = null!)
    {
        _bassClass = bass!;
        _intervals = new HashSet<TIntvCls>(tones, EqualityComparer);
        if (bass != null)
            _intervals.Add(bass);
    }

    public bool ContainsInterval(TIntvCls interval) => _intervals.Contains(interval);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("{ ");
        // ToString reads _bassClass here rather than IntervalToBass, and the Where test
        // short-circuits on null, so a shape without a bass never throws. With a bass printing 0
        // and intervals printing 4 and 7 the result is "{ 0 | 4 7 }". With no bass and no
        // intervals it is "{  }".
        if (_bassClass is not null)
            builder.Append($"{IntervalToBass} | ");

        var classes = Intervals
            .Where(t => _bassClass is null || !EqualityComparer.Equals(t, IntervalToBass))
            .Order(Comparer)
            .Select(t => t.ToString()!);

        builder.Append(String.Join(" ", classes));

        builder.Append(" }");
        return builder.ToString();
    }
}

/*
 * Holds a chord prototype as a root, an optional bass class and a set of tone classes, while each
 * subclass supplies the shape. The constructor copies the tone classes into a set deduplicated by
 * ToneEqualityComparer, which Contains then queries. ToString prints the root, the bass and the
 * shape's intervals.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Infra;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordPrototypeBase<TIntv, TPtchCls>
    : IChordPrototype<TIntv, TPtchCls, IChordShape<TIntv>>, IGetRoot<TPtchCls>
    where TPtchCls : class, IGetEquivalenceRatio
{
    protected abstract IEqualityComparer<TPtchCls> ToneEqualityComparer { get; }

    public abstract IChordShape<TIntv> Shape { get; }
    public TPtchCls Root { get; }
    public TPtchCls BassClass { get; }

    public Fraction EquivalenceRatio { get; }

    public IReadOnlyCollection<TPtchCls> ToneClasses { get; }

    protected ChordPrototypeBase(TPtchCls root, IEnumerable<TPtchCls> toneClasses, TPtchCls bass = null!)
    {
        Root = root;
        BassClass = bass;
        ToneClasses = toneClasses.ToHashSet(ToneEqualityComparer);
        // Every instance takes its equivalence ratio from the root.
        EquivalenceRatio = root.EquivalenceRatio;
    }

    /// <summary>
    /// Enumerable.Contains hands off to the set's own Contains, so membership follows
    /// ToneEqualityComparer.
    /// </summary>
    public bool Contains(TPtchCls pitchClass)
        => ToneClasses.Contains(pitchClass);

    public override string ToString()
    {
        // With a root printing C, a bass printing E and intervals printing 0, 4 and 7, this yields
        // "{ [C] E | 0 4 7 }". Without a bass the "E | " part is left out, and the intervals print
        // in their enumeration order without sorting.
        string bassStr = BassClass != null ? $"{BassClass} | " : string.Empty;
        // Printing reads Shape, which each subclass supplies.
        return $"{{ [{Root}] {bassStr}{string.Join(" ", Shape.Intervals.Select(t => t.ToString()))} }}";
    }
}

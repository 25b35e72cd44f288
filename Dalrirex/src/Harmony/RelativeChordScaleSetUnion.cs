/*
 * Holds a flat array of simple relative chord-scale sets and answers every query by merging across
 * them. Match, RelativelyTo, Transpose and AbsolutelyFrom forward to each subset and flatten each
 * result with GetSimpleChordScaleSets, so a union never contains another union. Listing methods
 * concatenate subset results and drop duplicates with the comparer for that result type. Root is
 * meaningful only when all subsets agree on it.
 */
using Dalrirex.Common;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class RelativeChordScaleSetUnion<TEdo> : IRelativeChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly IReadOnlyCollection<RelativeChordScaleSet<TEdo>> _subsets;
    public IIntervalClass<TEdo> Root { get; }

    public RelativeChordScaleSetUnion(IEnumerable<RelativeChordScaleSet<TEdo>> subsets)
    {
        // Root is set only when every subset shares one root; with none, or differing roots, it is
        // left at its default.
        var roots = subsets.Select(s => s.Root).Distinct(Spelled.IntervalClassEqualityComparer<TEdo>.Instance).ToArray();
        // Example: two subsets both rooted at a third give Root that third; a third and a fifth
        // give null.
        Root = roots.Length == 1 ? roots[0] : default;
        // Enumerated separately from the root computation, so a lazy source is walked twice.
        _subsets = subsets.ToArray();
    }
    
    public bool IsEmpty => _subsets.Count == 0;

    public IEnumerable<RelativeChordScaleSet<TEdo>> GetSimpleChordScaleSets()
    {
        return _subsets;
    }

    public IRelativeChordScaleSet<TEdo> Match(RelativeChordScaleQuery<TEdo> query)
    {
        // A subset whose root differs from the query's returns an empty union, which adds no
        // simple sets, so it drops out; if no subset matches, the result is an empty union, not
        // null.
        return new RelativeChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.Match(query).GetSimpleChordScaleSets()));
    }

    public IEnumerable<Spelled.IRelativeChordScale<TEdo>> GetChordScales()
    {
        return _subsets
            .SelectMany(s => s.GetChordScales())
            .Distinct(RelativeChordScaleEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        // Lazy: each enumeration re-queries every subset; Distinct keeps the first occurrence of
        // each class, in subset order.
        return _subsets.SelectMany(s => s.GetChordClasses(playRoot)).Distinct(RelativeChordClassREqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IRelativeChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        return _subsets.SelectMany(s => s.GetChordClassesB(playRoot)).Distinct(RelativeChordClassRBEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMinimalChordClasses()
    {
        return _subsets.SelectMany(s => s.GetMinimalChordClasses()).Distinct(RelativeChordClassREqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMaximalChordClasses()
    {
        return _subsets.SelectMany(s => s.GetMaximalChordClasses()).Distinct(RelativeChordClassREqualityComparer<TEdo>.Instance);
    }

    public IRelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> transposition)
    {
        return new RelativeChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.RelativelyTo(transposition).GetSimpleChordScaleSets()));
    }

    public IRelativeChordScaleSet<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        return new RelativeChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.Transpose(interval).GetSimpleChordScaleSets()));
    }

    public IChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
    {
        // Even a single subset comes back wrapped in a union.
        return new ChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.AbsolutelyFrom(root).GetSimpleChordScaleSets()));
    }
}

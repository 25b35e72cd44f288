/*
 * Combines several chord-scale shape sets into one, copying them to an array when it is built.
 * Each query goes to every subset and the results are merged. Chord-scale and prototype listings
 * are concatenated, then deduplicated with the matching equality comparer. Absolute matches are
 * grouped by root, and a root reached more than once becomes a union. Shape matches are flattened
 * back to simple sets. Conversions to relative or absolute form wrap each subset's conversion in
 * the matching union type.
 */
using Dalrirex.Common;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleShapeSetUnion<TEdo> : IChordScaleShapeSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly IReadOnlyCollection<ChordScaleShapeSet<TEdo>> _subsets;

    public ChordScaleShapeSetUnion(IEnumerable<ChordScaleShapeSet<TEdo>> subsets)
    {
        // The subsets are copied into an array so the sequence is enumerated only once and can be
        // counted.
        _subsets = subsets.ToArray();
    }

    /// <summary>
    /// This counts subsets, not chord scales.
    /// </summary>
    public bool IsEmpty => _subsets.Count == 0;

    public IEnumerable<ChordScaleShapeSet<TEdo>> GetSimpleChordScaleSets()
    {
        return _subsets;
    }

    public IEnumerable<IChordScaleSet<TEdo>> Match(ChordScaleQuery<TEdo> query)
    {
        // Results from different subsets are grouped by root pitch class. For example, if two
        // subsets both match at C and one matches at D, the two C results merge into one union and
        // the D result is returned as is.
        return _subsets.SelectMany(s => s.Match(query))
            .GroupBy(s => s.Root, PitchClassEqualityComparer<TEdo>.Instance)
            .Select(g =>
            {
                if (g.Count() == 1)
                    return g.Single();
                return new ChordScaleSetUnion<TEdo>(g.SelectMany(s => s.GetSimpleChordScaleSets()));
            });
    }

    public IChordScaleShapeSet<TEdo> Match(ChordScaleShapeQuery<TEdo> query)
    {
        // Each subset's match is split into simple sets. One result is returned without a wrapper.
        // No results give an empty union, and several results give a new union.
        var subsets = _subsets
            .Select(s => s.Match(query))
            .SelectMany(s => s.GetSimpleChordScaleSets())
            .ToArray();

        if (subsets.Length == 1)
            return subsets.Single();

        return new ChordScaleShapeSetUnion<TEdo>(subsets);
    }

    public IEnumerable<Spelled.IChordScaleShape<TEdo>> GetChordScales()
    {
        // LINQ Distinct keeps the first copy of each duplicate in order, and the whole chain runs
        // lazily.
        return _subsets
            .SelectMany(s => s.GetChordScales())
            .Distinct(ChordScaleShapeEqualityComparer<TEdo>.Instance);
    }

    public IRelativeChordScaleSet<TEdo> RelativelyToRoot()
    {
        return RelativelyTo(Spelled.Interval<TEdo>.Unison);
    }

    public IRelativeChordScaleSet<TEdo> RelativelyTo(Spelled.IIntervalClass<TEdo> transposition)
    {
        return new RelativeChordScaleSetUnion<TEdo>(_subsets.Select(s => s.RelativelyTo(transposition)));
    }

    public IChordScaleSet<TEdo> AbsolutelyFrom(Spelled.IPitchClass<TEdo> root)
    {
        return new ChordScaleSetUnion<TEdo>(_subsets.Select(s => s.AbsolutelyFrom(root)));
    }

    public IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordPrototypesB(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        return _subsets
            .SelectMany(s => s.GetChordPrototypesB(playRoot))
            .Distinct(ChordPrototypeShapeBEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IChordPrototypeShape<TEdo>> GetChordPrototypes(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        return _subsets
            .SelectMany(s => s.GetChordPrototypes(playRoot))
            .Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IChordPrototypeShape<TEdo>> GetMinimalChordPrototypes()
    {
        return _subsets
            .SelectMany(s => s.GetMinimalChordPrototypes())
            .Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IChordPrototypeShape<TEdo>> GetMaximalChordPrototypes()
    {
        return _subsets
            .SelectMany(s => s.GetMaximalChordPrototypes())
            .Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);
    }
}

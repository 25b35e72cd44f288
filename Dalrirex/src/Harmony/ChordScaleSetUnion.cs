/*
 * Collects simple chord-scale sets and answers each lookup by flattening the subsets' results and
 * removing duplicates with the matching equality comparer. Match and RelativelyTo rebuild unions
 * from simple sets, so unions never nest.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleSetUnion<TEdo> : IChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Root { get; }

    public ChordScaleSetUnion(IEnumerable<ChordScaleSet<TEdo>> subsets)
    {
        // Root is set only when every subset shares one root under the comparer; mixed roots or no
        // subsets leave it at default.
        var roots = subsets.Select(s => s.Root).Distinct(PitchClassEqualityComparer<TEdo>.Instance).ToArray();
        Root = roots.Length == 1 ? roots[0] : default;
        _subsets = subsets.ToArray();
    }

    /// <summary>
    /// Empty for the root-mismatch result of ChordScaleSet.Match, which then adds no subsets when a
    /// union flattens its matches.
    /// </summary>
    public bool IsEmpty => _subsets.Count == 0;
    public IEnumerable<ChordScaleSet<TEdo>> GetSimpleChordScaleSets() => _subsets;

    public IEnumerable<IChordScale<TEdo>> GetChordScales()
        => _subsets.SelectMany(s => s.GetChordScales()).Distinct(ChordScaleEqualityComparer<TEdo>.Instance);

    /// <summary>
    /// Each subset is matched on its own; the sets that match stay in the union.
    /// </summary>
    public IChordScaleSet<TEdo> Match(ChordScaleQuery<TEdo> query)
        => new ChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.Match(query).GetSimpleChordScaleSets()));

    /// <summary>
    /// playRoot is passed to each subset explicitly, so the subsets' own default of Always does not
    /// apply here.
    /// </summary>
    public IEnumerable<IChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = default)
        => _subsets.SelectMany(s => s.GetChordClasses(playRoot)).Distinct(ChordClassREqualityComparer<TEdo>.Instance);

    public IEnumerable<IChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = default)
        => _subsets.SelectMany(s => s.GetChordClassesB(playRoot)).Distinct(ChordClassRBEqualityComparer<TEdo>.Instance);

    public IEnumerable<IChordClassR<TEdo>> GetMinimalChordClasses()
        => _subsets.SelectMany(s => s.GetMinimalChordClasses()).Distinct(ChordClassREqualityComparer<TEdo>.Instance);

    public IEnumerable<IChordClassR<TEdo>> GetMaximalChordClasses()
        => _subsets.SelectMany(s => s.GetMaximalChordClasses()).Distinct(ChordClassREqualityComparer<TEdo>.Instance);

    public IRelativeChordScaleSet<TEdo> RelativelyTo(IPitchClass<TEdo> pitchClass)
        => new RelativeChordScaleSetUnion<TEdo>(_subsets.SelectMany(s => s.RelativelyTo(pitchClass).GetSimpleChordScaleSets()));

    private readonly IReadOnlyCollection<ChordScaleSet<TEdo>> _subsets;
}

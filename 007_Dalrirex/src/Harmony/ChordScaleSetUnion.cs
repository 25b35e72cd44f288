using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelled;

namespace Dalrirex.Harmony;

/// <summary>
/// Combines several rooted sets; Root is set only when all subsets share one root.
/// </summary>
public class ChordScaleSetUnion<TEdo> : IChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Root { get; }

    public ChordScaleSetUnion(IEnumerable<ChordScaleSet<TEdo>> subsets)
    {
        // With no subsets, or subsets on more than one root, Root is left at its default.
        Root = subsets.Select(s => s.Root).Distinct(PitchClassEqualityComparer<TEdo>.Instance).SingleOrDefault();
        _subsets = subsets.ToArray();
    }

    public bool IsEmpty => _subsets.Count == 0;
    public IEnumerable<ChordScaleSet<TEdo>> GetSimpleChordScaleSets() => _subsets;

    /// <summary>
    /// Chord-scales from different subsets that compare equal are returned once.
    /// </summary>
    public IEnumerable<IChordScale<TEdo>> GetChordScales()
        => _subsets.SelectMany(s => s.GetChordScales()).Distinct(ChordScaleEqualityComparer<TEdo>.Instance);

    private readonly IReadOnlyCollection<ChordScaleSet<TEdo>> _subsets;
}

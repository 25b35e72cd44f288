/*
 * Describes a chord-scale search in absolute pitch classes around a root. GetShape turns it into a
 * root-relative ChordScaleShapeQuery by taking the interval from Root to each pitch class, and
 * SetRoot copies it with another root. The factories build queries from a scale or from a chord
 * class with or without a bass.
 */
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleQuery<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Root { get; init; }
    
    /// <summary>
    /// Has no default, so it stays null unless set; the scale factory leaves it null, and GetShape
    /// passes the null through.
    /// </summary>
    public IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> PossibleHarmonicTones { get; init; }
    public IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> RequiredChordTones { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> RequiredHarmonicTensions { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> RequiredScaleTones { get; init; } = [];
    public Enharmonic.IPitchClass<TEdo> PossibleBass { get; init; }
    
    /// <summary>
    /// Chosen scale tones are a superset of these tones.
    /// </summary>
    public IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> RequiredHarmonicTones { get; init; } = [];

    /// <summary>
    /// Dereferences Root, so Root must be set; ChordScaleSet.Match supplies its own root through
    /// SetRoot before calling this.
    /// </summary>
    public ChordScaleShapeQuery<TEdo> GetShape() => new()
    {
        RequiredChordTones = RequiredChordTones
            .Select(Root.GetIntervalTo)
            .ToArray(),
        PossibleHarmonicTones = PossibleHarmonicTones
            ?.Select(Root.GetIntervalTo)
            .ToArray(),
        RequiredHarmonicTensions = RequiredHarmonicTensions
            .Select(Root.GetIntervalTo)
            .ToArray(),
        RequiredScaleTones = RequiredScaleTones
            .Select(Root.GetIntervalTo)
            .ToArray(),
        RequiredHarmonicTones = RequiredHarmonicTones
            .Select(Root.GetIntervalTo)
            .ToArray(),
        PossibleBass = PossibleBass?.GetIntervalFrom(Root)
    };

    /// <summary>
    /// Only Root changes; the collections are shared with this query, not copied.
    /// </summary>
    public ChordScaleQuery<TEdo> SetRoot(IPitchClass<TEdo> root) => new()
    {
        Root = root,
        RequiredChordTones = RequiredChordTones,
        PossibleHarmonicTones = PossibleHarmonicTones,
        RequiredHarmonicTensions = RequiredHarmonicTensions,
        RequiredScaleTones = RequiredScaleTones,
        RequiredHarmonicTones = RequiredHarmonicTones,
        PossibleBass = PossibleBass
    };

    /// <summary>
    /// A scale fills only the required scale tones, so any chord and tension content is left open.
    /// </summary>
    public static ChordScaleQuery<TEdo> Create(IScale<TEdo> scale)
    {
        return new ChordScaleQuery<TEdo>
        {
            Root = scale.Root,
            RequiredScaleTones = scale.Degrees
        };
    }

    /// <summary>
    /// The chord's tones serve as both the possible and the required harmonic tones, and its bass
    /// class becomes the possible bass.
    /// </summary>
    public static ChordScaleQuery<TEdo> Create(IChordClassRB<TEdo> chordClassB)
    {
        return new ChordScaleQuery<TEdo>
        {
            Root = chordClassB.Root,
            PossibleHarmonicTones = chordClassB.ToneClasses,
            RequiredHarmonicTones = chordClassB.ToneClasses,
            PossibleBass = chordClassB.BassClass
        };
    }
    
    public static ChordScaleQuery<TEdo> Create(IChordClassR<TEdo> chordClass)
    {
        return new ChordScaleQuery<TEdo>
        {
            Root = chordClass.Root,
            PossibleHarmonicTones = chordClass.ToneClasses,
            RequiredHarmonicTones = chordClass.ToneClasses
        };
    }
}

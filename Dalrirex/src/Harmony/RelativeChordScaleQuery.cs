/*
 * Builds chord-scale search constraints as tone classes relative to a root, then turns them into a
 * shape query that depends only on intervals. The factory methods fill in constraints from a scale
 * or a chord class. SetRoot keeps the same constraints with another root. GetShape turns each tone
 * into its interval above Root.
 */
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class RelativeChordScaleQuery<TEdo> where TEdo : IEdo<TEdo>
{
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredChordTones { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredHarmonicTensions { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredScaleTones { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredHarmonicTones { get; init; } = [];
    public IIntervalClass<TEdo>? Root { get; init; }
    /// <summary>
    /// When null, GetShape passes null through instead of an empty array, so the shape keeps "not
    /// given" apart from "empty".
    /// </summary>
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>>? PossibleHarmonicTones { get; init; }
    public Enharmonic.IIntervalClass<TEdo>? PossibleBass { get; init; }

    /// <summary>
    /// Root must be set. Each tone becomes Root.GetIntervalTo(tone), the bass becomes
    /// PossibleBass.GetIntervalFrom(Root), and ToArray fixes the results so they are not lazy
    /// queries.
    /// </summary>
    public ChordScaleShapeQuery<TEdo> GetShape()
    {
        return new ChordScaleShapeQuery<TEdo>()
        {
            PossibleHarmonicTones = PossibleHarmonicTones?.Select(Root.GetIntervalTo).ToArray(),
            RequiredChordTones = RequiredChordTones.Select(Root.GetIntervalTo).ToArray(),
            RequiredHarmonicTensions = RequiredHarmonicTensions.Select(Root.GetIntervalTo).ToArray(),
            RequiredScaleTones = RequiredScaleTones.Select(Root.GetIntervalTo).ToArray(),
            RequiredHarmonicTones = RequiredHarmonicTones.Select(Root.GetIntervalTo).ToArray(),
            PossibleBass = PossibleBass?.GetIntervalFrom(Root)
        };
    }

    /// <summary>
    /// Copies every constraint but the root.
    /// </summary>
    public RelativeChordScaleQuery<TEdo> SetRoot(IIntervalClass<TEdo> root) => new()
    {
        Root = root,
        RequiredChordTones = RequiredChordTones,
        RequiredHarmonicTensions = RequiredHarmonicTensions,
        RequiredScaleTones = RequiredScaleTones,
        RequiredHarmonicTones = RequiredHarmonicTones,
        PossibleHarmonicTones = PossibleHarmonicTones,
        PossibleBass = PossibleBass
    };

    /// <summary>
    /// Only scale degrees become required; the harmonic-tone limits and the bass stay empty or
    /// null.
    /// </summary>
    public static RelativeChordScaleQuery<TEdo> Create(IRelativeScale<TEdo> scale) =>
        new()
        {
            Root = scale.Root,
            RequiredScaleTones = scale.Degrees
        };

    /// <summary>
    /// The tone classes fill both the possible and the required harmonic tones, which limits
    /// harmonic tones to exactly that set; the bass class is kept too.
    /// </summary>
    public static RelativeChordScaleQuery<TEdo> Create(IRelativeChordClassRB<TEdo> chordClassB) =>
        new()
        {
            Root = chordClassB.Root,
            PossibleHarmonicTones = chordClassB.ToneClasses,
            RequiredHarmonicTones = chordClassB.ToneClasses,
            PossibleBass = chordClassB.BassClass
        };

    /// <summary>
    /// Same as the overload above, except PossibleBass stays null.
    /// </summary>
    public static RelativeChordScaleQuery<TEdo> Create(IRelativeChordClassR<TEdo> chordClass) =>
        new()
        {
            Root = chordClass.Root,
            PossibleHarmonicTones = chordClass.ToneClasses,
            RequiredHarmonicTones = chordClass.ToneClasses,
        };
}

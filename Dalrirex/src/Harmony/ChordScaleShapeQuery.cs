/*
 * Root-relative form of ChordScaleQuery, holding interval classes instead of pitch classes; it is
 * what ChordScaleSet.Match hands to the shape set. Its factories mirror the absolute ones, working
 * from scale shapes and chord shapes.
 */
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleShapeQuery<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Null when unset, as the scale factory leaves it, in contrast to the required collections,
    /// which default to empty.
    /// </summary>
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> PossibleHarmonicTones { get; init; }
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredChordTones { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredHarmonicTensions { get; init; } = [];
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredScaleTones { get; init; } = [];
    /// <summary>
    /// Only the bass-aware factory, or a ChordScaleQuery with a bass, sets this.
    /// </summary>
    public Enharmonic.IIntervalClass<TEdo>? PossibleBass { get; init; }
    
    /// <summary>
    /// Chosen scale tones are a superset of these tones.
    /// </summary>
    public IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> RequiredHarmonicTones { get; init; } = [];

    public static ChordScaleShapeQuery<TEdo> Create(IScaleShape<TEdo> scale)
    {
        return new ChordScaleShapeQuery<TEdo>
        {
            RequiredScaleTones = scale.IntervalDegrees
        };
    }

    /// <summary>
    /// The chord shape's intervals are used as both the possible and the required harmonic tones,
    /// and its interval to the bass becomes the possible bass.
    /// </summary>
    public static ChordScaleShapeQuery<TEdo> Create(IChordClassRShapeB<TEdo> chordClassB)
    {
        return new ChordScaleShapeQuery<TEdo>
        {
            PossibleHarmonicTones = chordClassB.Intervals,
            RequiredHarmonicTones = chordClassB.Intervals,
            PossibleBass = chordClassB.IntervalToBass
        };
    }
    
    public static ChordScaleShapeQuery<TEdo> Create(IChordClassRShape<TEdo> chordClass)
    {
        return new ChordScaleShapeQuery<TEdo>
        {
            PossibleHarmonicTones = chordClass.Intervals,
            RequiredHarmonicTones = chordClass.Intervals
        };
    }
}

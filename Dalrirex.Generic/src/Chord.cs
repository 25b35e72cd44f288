using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

/* Chord */
public interface IChord : IChordClassBS, IChord<IPitch>,
    ITransposable<IInterval, IChord>, IComparable<IChord>, IEquatable<IChord> {
    // IChord Interface Implementation
    new IReadOnlyList<IPitch> Tones => ((IChord<IPitch>)this).Tones;

    // IGetBassClass Interface Implementation
    IPitchClass IGetBassClass<IPitchClass>.BassClass => Bass;
    /// <summary>
    /// new hides the pitch-class Bass that comes from the class-level chord interface, so on IChord
    /// the bass keeps its octave.
    /// </summary>
    new IPitch Bass => ((IChord<IPitch>)this).Bass;

    // IGetSopranoClass Interface Implementation
    IPitchClass IGetSopranoClass<IPitchClass>.SopranoClass => Soprano;
    new IPitch Soprano => ((IChord<IPitch>)this).Soprano;

    // IChord<IPitch> Interface Implementation
    public bool Contains(IPitch tone) => Tones.Any(t => PitchEqualityComparer.Instance.Equals(t, tone));

    // ITransposable<IInterval, IChord>
    IChord ITransposable<IInterval, IChord>.Transpose(IInterval interval) => Transpose(interval);
    /// <summary>
    /// Builds a new chord and leaves this one unchanged; tone order follows the base constructor.
    /// </summary>
    public new IChord Transpose(IInterval interval) => Chord.New(Tones.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Finds the intervals from the bass to each of the tones in the chord.
    /// </summary>
    /// <returns>The chord relative to the bass.</returns>
    public IRelativeChord RelativelyToBass() => RelativelyTo(Bass);

    /// <summary>
    /// Finds the intervals from the given pitch to each of the tones in the chord.
    /// </summary>
    /// <returns>The chord relative to given pitch.</returns>
    public IRelativeChord RelativelyTo(IPitch pitch) => RelativeChord.New(
        Tones.Select(p => p.GetIntervalFrom(pitch))
    );

    // IComparable Interface Implementation
    int IComparable<IChord>.CompareTo(IChord? other) =>
        ChordComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IChord>.Equals(IChord? other) =>
        ChordEqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Construction only through New; identity, ordering and class matching are supplied by the
/// comparers below.
/// </summary>
public class Chord : ConformableChordBase<IPitch, IPitchClass>, IChord {
    public static IChord New(IEnumerable<IPitch> pitches) => new Chord(pitches);
    private Chord(IEnumerable<IPitch> pitches) : base(pitches) { }

    protected override IEqualityComparer<IPitchClass> ClassEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IEqualityComparer<IPitch> ToneEqualityComparer => PitchEqualityComparer.Instance;
    protected override IComparer<IPitch> ToneComparer => PitchComparer.Instance;
}

/// <summary>
/// Compares chords pitch by pitch, with octaves counted.
/// </summary>
public class ChordComparer : ChordComparerBase<IChord, IPitch> {
    public static readonly ChordComparer Instance = new();
    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
}

public class ChordEqualityComparer : ChordEqualityComparerBase<IChord, IPitch> {
    public static readonly ChordEqualityComparer Instance = new();
    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
}

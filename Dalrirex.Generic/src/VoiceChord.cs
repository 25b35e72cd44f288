/*
 * Models a chord of concrete pitches and supplies, through the IVoiceChord interface, default
 * implementations for transposition, conversion to a chord of intervals, ordering and equality.
 * These interface members build new chords through VoiceChord.New and RelativeVoiceChord.New
 * rather than changing the existing one. They route CompareTo and Equals through the singleton
 * comparers, so the results match the comparers used elsewhere. The concrete class only plugs
 * pitch and pitch-class comparers into its generic base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public class VoiceChordComparer : VoiceChordComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordComparer Instance = new();

    protected override IComparer<IPitch> _pitchComparer
        => PitchComparer.Instance;
}

public class VoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IPitch> _pitchEqualityComparer
        => PitchEqualityComparer.Instance;
}

public interface IVoiceChord : IChord, IVoiceChord<IPitch>, ITransposable<IInterval, IVoiceChord>,
    IComparable<IVoiceChord>, IEquatable<IVoiceChord>
{
    /// <summary>
    /// Casts to the base interface so this default member reaches the inherited Voices rather than
    /// calling itself.
    /// </summary>
    IReadOnlyList<IPitch> Voices
        => ((IHasVoices<IPitch>)this).Voices;

    IEnumerable<(IPitch Voice, int Count)> GetVoiceCounts()
        => ((IHasVoices<IPitch>)this).GetVoiceCounts();

    /// <summary>
    /// Forwards the generic transposition to the public Transpose so both paths produce the same
    /// chord.
    /// </summary>
    IVoiceChord ITransposable<IInterval, IVoiceChord>.Transpose(IInterval interval)
        => Transpose(interval);

    public new IVoiceChord Transpose(IInterval interval)
        => VoiceChord.New(Voices.Select(p => p.Transpose(interval)));

    public new IRelativeVoiceChord RelativelyToBass()
        => RelativelyTo(Bass);

    /// <summary>
    /// Turns each voice into an interval from the given pitch; RelativelyToBass passes the bass, so
    /// the bass voice is measured from itself.
    /// </summary>
    public new IRelativeVoiceChord RelativelyTo(IPitch pitch)
        => RelativeVoiceChord.New(Voices.Select(p => p.GetIntervalFrom(pitch)));

    int IComparable<IVoiceChord>.CompareTo(IVoiceChord? other)
        => VoiceChordComparer.Instance.Compare(this, other);

    bool IEquatable<IVoiceChord>.Equals(IVoiceChord? other)
        => VoiceChordEqualityComparer.Instance.Equals(this, other);
}

public class VoiceChord : ConformableVoiceChordBase<IPitch, IPitchClass>, IVoiceChord
{
    protected override IEqualityComparer<IPitchClass> ClassEqualityComparer
        => PitchClassEqualityComparer.Instance;

    protected override IEqualityComparer<IPitch> ToneEqualityComparer
        => PitchEqualityComparer.Instance;

    protected override IComparer<IPitch> ToneComparer
        => PitchComparer.Instance;

    public static IVoiceChord New(IEnumerable<IPitch> voices)
        => new VoiceChord(voices);

    private VoiceChord(IEnumerable<IPitch> voices) : base(voices)
    {
    }
}

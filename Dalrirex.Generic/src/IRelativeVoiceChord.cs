/*
 * Defines the interval-based form of a voiced chord, whose voices are intervals rather than
 * pitches. Its default methods build a new chord by mapping every voice through one interval
 * operation, keeping the voice order. Ordering and equality go to shared singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IRelativeVoiceChord :
      IRelativeChord
    , IVoiceChord<IInterval>
    , ITransposable<IInterval, IRelativeVoiceChord>
    , IComparable<IRelativeVoiceChord>
    , IEquatable<IRelativeVoiceChord>
{
    /// <summary>
    /// Re-exposes the inherited voice list through the IHasVoices cast, so code holding this
    /// interface sees a single interval-typed Voices member.
    /// </summary>
    new IReadOnlyList<IInterval> Voices => ((IHasVoices<IInterval>)this).Voices;

    /// <summary>
    /// Hides the inherited counts so callers get interval-typed pairs.
    /// </summary>
    new IEnumerable<(IInterval Voice, int Count)> GetVoiceCounts()
        => ((IHasVoices<IInterval>)this).GetVoiceCounts();

    new IRelativeVoiceChord Transpose(IInterval interval)
        => RelativeVoiceChord.New(Voices.Select(p => p.Transpose(interval)));

    /// <summary>
    /// This explicit implementation forwards to the public Transpose, so both call paths give the
    /// same chord.
    /// </summary>
    IRelativeVoiceChord ITransposable<IInterval, IRelativeVoiceChord>.Transpose(IInterval interval)
        => Transpose(interval);

    new IVoiceChord AbsolutelyFrom(IPitch pitch)
        => VoiceChord.New(Voices.Select(pitch.Transpose));

    new IRelativeVoiceChord RelativelyToBass()
        => RelativelyTo(Bass);

    /// <summary>
    /// Each voice becomes its interval from the given reference. RelativelyToBass passes the
    /// inherited Bass as that reference.
    /// </summary>
    IRelativeVoiceChord RelativelyTo(IInterval interval)
        => RelativeVoiceChord.New(Voices.Select(interval.GetIntervalTo));

    int IComparable<IRelativeVoiceChord>.CompareTo(IRelativeVoiceChord? other)
        => RelativeVoiceChordComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeVoiceChord>.Equals(IRelativeVoiceChord other)
        => RelativeVoiceChordEqualityComparer.Instance.Equals(this, other);
}

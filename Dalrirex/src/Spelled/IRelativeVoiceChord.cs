/*
 * Defines a spelled chord whose voices are intervals in an EDO tuning rather than pitches. Its
 * typed voice list comes from the IHasVoices<IInterval<TEdo>> implementation and backs the broader
 * continuous, enharmonic and spelling views. Transposing, placing on a pitch and re-measuring from
 * another interval each map the voices in order and build a new chord. Ordering and equality go
 * through shared comparer instances.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public interface IRelativeVoiceChord<TEdo>
    : Enharmonic.IRelativeVoiceChord<TEdo>
    , Spelling.IRelativeVoiceChord
    , IRelativeChord<TEdo>
    , Common.IVoiceChord<IInterval<TEdo>>
    , ITransposable<IInterval<TEdo>, IRelativeVoiceChord<TEdo>>
    , IComparable<IRelativeVoiceChord<TEdo>>
    , IEquatable<IRelativeVoiceChord<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The same list can serve each broader view because IReadOnlyList is covariant in its element
    /// type.
    /// </summary>
    System.Collections.Generic.IReadOnlyList<Continuous.IInterval> IHasVoices<Continuous.IInterval>.Voices => Voices;
    System.Collections.Generic.IReadOnlyList<Enharmonic.IInterval<TEdo>> IHasVoices<Enharmonic.IInterval<TEdo>>.Voices => Voices;
    System.Collections.Generic.IReadOnlyList<Spelling.IInterval> IHasVoices<Spelling.IInterval>.Voices => Voices;
    new System.Collections.Generic.IReadOnlyList<IInterval<TEdo>> Voices =>
        ((IHasVoices<IInterval<TEdo>>)this).Voices;

    new System.Collections.Generic.IEnumerable<(IInterval<TEdo> Voice, int Count)> GetVoiceCounts() =>
        ((IHasVoices<IInterval<TEdo>>)this).GetVoiceCounts();

    /// <summary>
    /// Tuples of voice and count are value types, so the whole sequence cannot be converted at
    /// once; each pair is rebuilt with the voice widened.
    /// </summary>
    System.Collections.Generic.IEnumerable<(Continuous.IInterval, int)> IHasVoices<Continuous.IInterval>.GetVoiceCounts()
    {
        foreach (var (interval, count) in GetVoiceCounts())
            yield return (interval, count);
    }

    System.Collections.Generic.IEnumerable<(Enharmonic.IInterval<TEdo>, int)> IHasVoices<Enharmonic.IInterval<TEdo>>.GetVoiceCounts()
    {
        foreach (var (interval, count) in GetVoiceCounts())
            yield return (interval, count);
    }

    System.Collections.Generic.IEnumerable<(Spelling.IInterval, int)> IHasVoices<Spelling.IInterval>.GetVoiceCounts()
    {
        foreach (var (interval, count) in GetVoiceCounts())
            yield return (interval, count);
    }

    IRelativeVoiceChord<TEdo> ITransposable<IInterval<TEdo>, IRelativeVoiceChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Every voice moves by the same interval, and voice order is kept.
    /// </summary>
    new IRelativeVoiceChord<TEdo> Transpose(IInterval<TEdo> interval) =>
        RelativeVoiceChord<TEdo>.New(
            Voices.Select(p => p.Transpose(interval))
        );

    /// <summary>
    /// Each voice is used as a transposition of the given pitch, which yields absolute pitches in
    /// the same order.
    /// </summary>
    new IVoiceChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => 
        VoiceChord<TEdo>.New(
            Voices.Select(pitch.Transpose)
        );

    new IRelativeVoiceChord<TEdo> RelativelyToBass() => RelativelyTo(Bass);
    /// <summary>
    /// Each voice becomes the interval measured from the given interval to that voice.
    /// </summary>
    new IRelativeVoiceChord<TEdo> RelativelyTo(IInterval<TEdo> interval) => 
        RelativeVoiceChord<TEdo>.New(
            Voices.Select(interval.GetIntervalTo)
        );

    /// <summary>
    /// Because these calls delegate to the shared comparers, they give the same results as
    /// collections that use those comparers directly.
    /// </summary>
    int IComparable<IRelativeVoiceChord<TEdo>>.CompareTo(IRelativeVoiceChord<TEdo>? other) => 
        RelativeVoiceChordComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IRelativeVoiceChord<TEdo>>.Equals(IRelativeVoiceChord<TEdo>? other) => 
        RelativeVoiceChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

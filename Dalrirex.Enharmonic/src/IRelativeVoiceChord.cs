/*
 * Lets a chord of IInterval<TEdo> voices answer through each inherited voice view from one
 * implementation. The typed Voices and GetVoiceCounts read the IHasVoices<IInterval<TEdo>> view,
 * and the Continuous views widen those results. Transposing and re-measuring build new chords
 * through the New factories, and ordering and equality go to shared comparer instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeVoiceChord<TEdo>
    : IRelativeChord<TEdo>,
        Continuous.IRelativeVoiceChord,
        Common.IVoiceChord<Continuous.IInterval>,
        Common.IVoiceChord<IInterval<TEdo>>,
        ITransposable<IInterval<TEdo>, IRelativeVoiceChord<TEdo>>,
        IComparable<IRelativeVoiceChord<TEdo>>,
        IEquatable<IRelativeVoiceChord<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// IReadOnlyList is covariant, so the typed list is returned as it is rather than copied.
    /// </summary>
    IReadOnlyList<Continuous.IInterval> IHasVoices<Continuous.IInterval>.Voices => Voices;

    new IReadOnlyList<IInterval<TEdo>> Voices
        => ((IHasVoices<IInterval<TEdo>>)this).Voices;

    new IEnumerable<(IInterval<TEdo> Voice, int Count)> GetVoiceCounts()
        => ((IHasVoices<IInterval<TEdo>>)this).GetVoiceCounts();

    /// <summary>
    /// Pairs are yielded again one by one because value tuples are not covariant, so the typed pair
    /// sequence cannot be cast to the Continuous form.
    /// </summary>
    IEnumerable<(Continuous.IInterval Voice, int Count)> IHasVoices<Continuous.IInterval>.GetVoiceCounts()
    {
        foreach (var (interval, count) in GetVoiceCounts())
            yield return (interval, count);
    }

    IRelativeVoiceChord<TEdo> ITransposable<IInterval<TEdo>, IRelativeVoiceChord<TEdo>>.Transpose(
        IInterval<TEdo> interval)
        => Transpose(interval);

    /// <summary>
    /// Builds a new chord from the transposed voices; this chord is left unchanged.
    /// </summary>
    new IRelativeVoiceChord<TEdo> Transpose(IInterval<TEdo> interval)
        => RelativeVoiceChord<TEdo>.New(Voices.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Each voice interval is applied to the given pitch through pitch.Transpose, giving one
    /// absolute pitch per voice.
    /// </summary>
    new IVoiceChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch)
        => VoiceChord<TEdo>.New(Voices.Select<IInterval<TEdo>, IPitch<TEdo>>(pitch.Transpose));

    new IRelativeVoiceChord<TEdo> RelativelyToBass()
        => RelativelyTo(((IRelativeChord<TEdo>)this).Bass);

    /// <summary>
    /// Each voice becomes interval.GetIntervalTo(voice); RelativelyToBass passes the bass here, so
    /// the bass voice is measured from itself.
    /// </summary>
    new IRelativeVoiceChord<TEdo> RelativelyTo(IInterval<TEdo> interval)
        => RelativeVoiceChord<TEdo>.New(Voices.Select<IInterval<TEdo>, IInterval<TEdo>>(interval.GetIntervalTo));

    int IComparable<IRelativeVoiceChord<TEdo>>.CompareTo(IRelativeVoiceChord<TEdo> other)
        => RelativeVoiceChordComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeVoiceChord<TEdo>>.Equals(IRelativeVoiceChord<TEdo> other)
        => RelativeVoiceChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

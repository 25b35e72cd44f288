/*
 * Defines a spelled voiced chord that also acts as its enharmonic, continuous, spelling-only and
 * pitch-class views. Every inherited voice list and voice-count sequence is answered from the one
 * list of spelled pitches. Transposition and re-expression as intervals build new chords from that
 * list through factories. Ordering and equality are handed to shared comparer instances.
 */
using Dalrirex.Core;
using System.Collections.Generic;
using System;
using System.Linq;
using Dalrirex.Spelling;
using Dalrirex.Enharmonic;
using Dalrirex.Continuous;
using Dalrirex.Common;
using Dalrirex.Generic;


namespace Dalrirex.Spelled;

public interface IVoiceChord<TEdo> : Enharmonic.IVoiceChord<TEdo>, Spelling.IVoiceChord, IChord<TEdo>, IVoiceChordClassBxSx<TEdo>,
    Common.IVoiceChord<IPitch<TEdo>>, ITransposable<IInterval<TEdo>, IVoiceChord<TEdo>>, IComparable<IVoiceChord<TEdo>>, IEquatable<IVoiceChord<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Casting to IChord&lt;TEdo&gt; states which inherited Soprano and Bass these enharmonic
    /// accessors return.
    /// </summary>
    Enharmonic.IPitch<TEdo> IGetSoprano<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Soprano => ((IChord<TEdo>)this).Soprano;
    Enharmonic.IPitch<TEdo> IGetBass<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Bass => ((IChord<TEdo>)this).Bass;

    #region IVoiceChordClass impl

    /// <summary>
    /// IReadOnlyList&lt;T&gt; is covariant, so the same spelled list serves each wider voice view
    /// by reference conversion.
    /// </summary>
    IReadOnlyList<Enharmonic.IPitch<TEdo>> IHasVoices<Enharmonic.IPitch<TEdo>>.Voices => Voices;
    IReadOnlyList<Continuous.IPitch> IHasVoices<Continuous.IPitch>.Voices => Voices;
    IReadOnlyList<Enharmonic.IPitchClass<TEdo>> IHasVoices<Enharmonic.IPitchClass<TEdo>>.Voices => Voices;
    IReadOnlyList<IPitchClass<TEdo>> IVoiceChordClass<TEdo>.Voices => Voices;
    IReadOnlyList<Spelling.IPitch> IHasVoices<Spelling.IPitch>.Voices => Voices;
    IReadOnlyList<IPitchClass<TEdo>> IHasVoices<IPitchClass<TEdo>>.Voices => Voices;

    /// <summary>
    /// Hides the inherited Voices, so every voice view here resolves to the
    /// IHasVoices&lt;IPitch&lt;TEdo&gt;&gt; member.
    /// </summary>
    new IReadOnlyList<IPitch<TEdo>> Voices => ((IHasVoices<IPitch<TEdo>>)this).Voices;
    new IEnumerable<(IPitch<TEdo> Voice, int Count)> GetVoiceCounts() => ((IHasVoices<IPitch<TEdo>>)this).GetVoiceCounts();
    /// <summary>
    /// Value tuples are not covariant, so each wider count view re-yields the spelled pairs lazily
    /// with counts unchanged.
    /// </summary>
    IEnumerable<(Continuous.IPitch, int)> IHasVoices<Continuous.IPitch>.GetVoiceCounts()
    {
        foreach (var (k, v) in GetVoiceCounts())
        {
            yield return (k, v);
        }
    }
    IEnumerable<(Enharmonic.IPitch<TEdo>, int)> IHasVoices<Enharmonic.IPitch<TEdo>>.GetVoiceCounts()
    {
        foreach (var (k, v) in GetVoiceCounts())
        {
            yield return (k, v);
        }
    }
    IEnumerable<(Spelling.IPitch, int)> IHasVoices<Spelling.IPitch>.GetVoiceCounts()
    {
        foreach (var (k, v) in GetVoiceCounts())
        {
            yield return (k, v);
        }
    }
    IEnumerable<(Enharmonic.IPitchClass<TEdo>, int)> IHasVoices<Enharmonic.IPitchClass<TEdo>>.GetVoiceCounts()
    {
        foreach (var (k, v) in GetVoiceCounts())
        {
            yield return (k, v);
        }
    }
    IEnumerable<(IPitchClass<TEdo>, int)> IHasVoices<IPitchClass<TEdo>>.GetVoiceCounts()
    {
        foreach (var (k, v) in GetVoiceCounts())
        {
            yield return (k, v);
        }
    }
    #endregion

    IVoiceChord<TEdo> ITransposable<IInterval<TEdo>, IVoiceChord<TEdo>>.Transpose(IInterval<TEdo> interval)
        => Transpose(interval);
    /// <summary>
    /// Each voice is transposed by the same interval in voice order, duplicates included, and the
    /// result goes to VoiceChord&lt;TEdo&gt;.New.
    /// </summary>
    IVoiceChord<TEdo> Transpose(IInterval<TEdo> interval)
        => VoiceChord<TEdo>.New(Voices.Select(p => p.Transpose(interval)));
    IRelativeVoiceChord<TEdo> RelativelyToBass() => RelativelyTo(((IChord<TEdo>)this).Bass);
    /// <summary>
    /// Each voice becomes its interval from the given pitch, in voice order.
    /// </summary>
    IRelativeVoiceChord<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeVoiceChord<TEdo>.New(Voices.Select(p => p.GetIntervalFrom(pitch)));
    /// <summary>
    /// The null-forgiving operator passes other to the shared comparer as it is.
    /// </summary>
    int IComparable<IVoiceChord<TEdo>>.CompareTo(IVoiceChord<TEdo>? other) => VoiceChordComparer<TEdo>.Instance.Compare(this, other!);
    bool IEquatable<IVoiceChord<TEdo>>.Equals(IVoiceChord<TEdo>? other) => VoiceChordEqualityComparer<TEdo>.Instance.Equals(this, other!);
}

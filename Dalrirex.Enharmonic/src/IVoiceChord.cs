/*
 * Describes an equal-tempered voiced chord whose voices are pitches. Its default interface members
 * build new chords and leave this one unchanged. Transposition maps each voice through the given
 * interval. The relative forms turn each voice into its interval from a reference pitch, which is
 * the bass by default. The voice list and voice counts are also exposed under the continuous-pitch
 * and pitch-class views, and ordering and equality are handed to shared comparer singletons.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using DalrirexIntervalClass = Dalrirex.Continuous.IIntervalClass;

using DalrirexPitch = Dalrirex.Continuous.IPitch;
using DalrirexPitchClass = Dalrirex.Continuous.IPitchClass;
using DalrirexInterval = Dalrirex.Continuous.IInterval;
using DalrirexChord = Dalrirex.Continuous.IChord;
using DalrirexVoiceChord = Dalrirex.Continuous.IVoiceChord;
using DalrirexChordClass = Dalrirex.Continuous.IChordClass;
using DalrirexChordClassB = Dalrirex.Continuous.IChordClassB;
using DalrirexChordClassS = Dalrirex.Continuous.IChordClassS;
using DalrirexChordClassBS = Dalrirex.Continuous.IChordClassBS;
using DalrirexVoiceChordClass = Dalrirex.Continuous.IVoiceChordClass;
using DalrirexVoiceChordClassB = Dalrirex.Continuous.IVoiceChordClassB;
using DalrirexVoiceChordClassS = Dalrirex.Continuous.IVoiceChordClassS;
using DalrirexVoiceChordClassBS = Dalrirex.Continuous.IVoiceChordClassBS;
using DalrirexContinuous = Dalrirex.Continuous.Op;

namespace Dalrirex.Enharmonic;

/// <summary>
/// A chord in an equal tempered scale
/// </summary>
public interface IVoiceChord<TEdo>
    :
        DalrirexVoiceChord
    ,
        IChord<TEdo>
    ,
        IVoiceChordClassBxSx<TEdo>
    ,
        Dalrirex.Common.IVoiceChord<IPitch<TEdo>>
    ,
        ITransposable<IInterval<TEdo>, IVoiceChord<TEdo>>
    ,
        IComparable<IVoiceChord<TEdo>>
    ,
        IEquatable<IVoiceChord<TEdo>>
where TEdo : IEdo<TEdo>
{
    #region DalrirexVoiceChord
    /// <summary>
    /// Select maps each voice in place, so voice order is kept. The result comes from
    /// VoiceChord.New rather than from this instance.
    /// </summary>
    new IVoiceChord<TEdo> Transpose(IInterval<TEdo> interval)
        => VoiceChord<TEdo>.New(Voices.Select(p => p.Transpose(interval)));
    /// <summary>
    /// Routes the generic transposable contract to the member above, so both calls give the same
    /// chord.
    /// </summary>
    IVoiceChord<TEdo> ITransposable<IInterval<TEdo>, IVoiceChord<TEdo>>.Transpose(IInterval<TEdo> interval)
        => Transpose(interval);

    /// <inheritdoc cref="DalrirexVoiceChord"/>
    new IRelativeVoiceChord<TEdo> RelativelyToBass() => RelativelyTo(((IChord<TEdo>)this).Bass);

    /// <inheritdoc cref="DalrirexVoiceChord"/>
    new IRelativeVoiceChord<TEdo> RelativelyTo(IPitch<TEdo> pitch)
        => RelativeVoiceChord<TEdo>.New(Voices.Select(p => p.GetIntervalFrom(pitch)));
    #endregion

    /// <summary>
    /// Read through the IHasVoices&lt;IPitch&lt;TEdo&gt;&gt; view, so an implementing class must
    /// supply that member. This property only narrows the return type.
    /// </summary>
    new IReadOnlyList<IPitch<TEdo>> Voices => ((IHasVoices<IPitch<TEdo>>)this).Voices;
    new IEnumerable<(IPitch<TEdo> Voice, int Count)> GetVoiceCounts() => ((IHasVoices<IPitch<TEdo>>)this).GetVoiceCounts();

    #region DalrirexVoiceChord
    /// <summary>
    /// Returns the same list through IReadOnlyList covariance, without copying it.
    /// </summary>
    IReadOnlyList<DalrirexPitch> IHasVoices<DalrirexPitch>.Voices => Voices;
    IEnumerable<(DalrirexPitch, int)> IHasVoices<DalrirexPitch>.GetVoiceCounts()
    {
        // Pairs are re-yielded one by one because the tuple of IPitch<TEdo> must be widened to
        // DalrirexPitch.
        foreach (var (voice, count) in GetVoiceCounts())
            yield return (voice, count);
    }
    #endregion

    #region IVoiceChordClass<TEdo>
    IReadOnlyList<IPitchClass<TEdo>> IHasVoices<IPitchClass<TEdo>>.Voices => Voices;
    IEnumerable<(IPitchClass<TEdo>, int)> IHasVoices<IPitchClass<TEdo>>.GetVoiceCounts()
    {
        // Pairs are widened here to IPitchClass<TEdo>, for the same tuple reason as in the
        // DalrirexPitch view above.
        foreach (var (voice, count) in GetVoiceCounts())
            yield return (voice, count);
    }
    #endregion

    /// <summary>
    /// How ordering is done, including how a null other is treated, is decided by the shared
    /// VoiceChordComparer instance.
    /// </summary>
    int IComparable<IVoiceChord<TEdo>>.CompareTo(IVoiceChord<TEdo>? other)
        => VoiceChordComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChord<TEdo>>.Equals(IVoiceChord<TEdo>? other)
        => VoiceChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

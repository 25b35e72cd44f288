/*
 * Default methods rebuild a chord whose bass is a pitch class but whose soprano is a full pitch,
 * leaving the current chord unchanged. Transpose, SetBass and SetSoprano read tones, bass and
 * soprano through casts to narrower interfaces and pass them, with one part replaced or all moved,
 * to VoiceChordClassBSx.New. Ordering and equality go to shared comparer singletons.
 */
using System.Linq;
using System;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Describes a voice-leadable chord with bass and soprano in pitch classes
/// </summary>
public interface IVoiceChordClassBSx<TEdo> 
    :
        IVoiceChordClassBS<TEdo>
    ,
        IChordClassBSx<TEdo>
    ,
        Dalrirex.Common.IVoiceChordClassBSx<IPitch<TEdo>, IPitchClass<TEdo>>
    ,
        ITransposable<IInterval<TEdo>, IVoiceChordClassBSx<TEdo>>
    ,
        IComparable<IVoiceChordClassBSx<TEdo>>
    ,
        IEquatable<IVoiceChordClassBSx<TEdo>>
    where
        TEdo : 
            IEdo<TEdo>

{
    /// <summary>
    /// The interval must also be an IIntervalClass&lt;TEdo&gt;, or the casts throw
    /// InvalidCastException. Tones and bass move as classes, while the soprano moves by the full
    /// interval and keeps its register.
    /// </summary>
    new IVoiceChordClassBSx<TEdo> Transpose(IInterval<TEdo> interval)
        => VoiceChordClassBSx<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose((IIntervalClass<TEdo>)interval)),
            ((IVoiceChordClassB<TEdo>)this).BassClass.Transpose((IIntervalClass<TEdo>)interval),
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano.Transpose(interval));

    new IVoiceChordClassBSx<TEdo> SetBass(IPitchClass<TEdo> bass)
        => VoiceChordClassBSx<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses,
            bass,
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano);

    new IVoiceChordClassBSx<TEdo> SetSoprano(IPitch<TEdo> soprano)
        => VoiceChordClassBSx<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses,
            ((IVoiceChordClassB<TEdo>)this).BassClass,
            soprano);

    int IComparable<IVoiceChordClassBSx<TEdo>>.CompareTo(IVoiceChordClassBSx<TEdo>? other)
        => VoiceChordClassBSxComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassBSx<TEdo>>.Equals(IVoiceChordClassBSx<TEdo>? other)
        => VoiceChordClassBSxEqualityComparer<TEdo>.Instance.Equals(this, other);

    /// <summary>
    /// Routes the generic interface call to Transpose above, so both paths give the same chord.
    /// </summary>
    IVoiceChordClassBSx<TEdo> ITransposable<IInterval<TEdo>, IVoiceChordClassBSx<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
}

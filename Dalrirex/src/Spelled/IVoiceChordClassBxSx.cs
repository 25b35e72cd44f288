/*
 * Spelled chord class with a bass and a soprano pitch: transposing and setting a voice each build
 * a new instance through VoiceChordClassBxSx.New, and ordering and equality defer to shared
 * comparer singletons.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IVoiceChordClassBxSx<TEdo>
    : Enharmonic.IVoiceChordClassBxSx<TEdo>,
        IVoiceChordClassBSx<TEdo>,
        IChordClassBxSx<TEdo>,
        Common.IVoiceChordClassBxSx<IPitch<TEdo>, IPitchClass<TEdo>>,
        ITransposable<IInterval<TEdo>, IVoiceChordClassBxSx<TEdo>>,
        IComparable<IVoiceChordClassBxSx<TEdo>>,
        IEquatable<IVoiceChordClassBxSx<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Forwards to the public Transpose, so both call paths return the same chord.
    /// </summary>
    IVoiceChordClassBxSx<TEdo> ITransposable<IInterval<TEdo>, IVoiceChordClassBxSx<TEdo>>.Transpose(
        IInterval<TEdo> interval
    ) => Transpose(interval);

    /// <summary>
    /// Tone classes move by the interval cast to an interval class, which throws if it is not one,
    /// while bass and soprano take the full interval.
    /// </summary>
    public new IVoiceChordClassBxSx<TEdo> Transpose(IInterval<TEdo> interval) =>
        VoiceChordClassBxSx<TEdo>.New(ToneClasses.Select(p => p.Transpose((IIntervalClass<TEdo>)interval)), Bass.Transpose(interval), Soprano.Transpose(interval));

    public new IVoiceChordClassBxSx<TEdo> SetBass(IPitch<TEdo> bass) => VoiceChordClassBxSx<TEdo>.New(ToneClasses, bass, Soprano);

    public new IVoiceChordClassBxSx<TEdo> SetSoprano(IPitch<TEdo> soprano) => VoiceChordClassBxSx<TEdo>.New(ToneClasses, Bass, soprano);

    int IComparable<IVoiceChordClassBxSx<TEdo>>.CompareTo(IVoiceChordClassBxSx<TEdo>? other) => VoiceChordClassBxSxComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassBxSx<TEdo>>.Equals(IVoiceChordClassBxSx<TEdo>? other) => VoiceChordClassBxSxEqualityComparer<TEdo>.Instance.Equals(this, other);
}

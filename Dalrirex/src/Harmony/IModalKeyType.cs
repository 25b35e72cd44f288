/*
 * A key type built from a mode always reports the Modal harmony type, and its general SetTonic
 * forwards to the modal one. A modal key is also its own key type.
 */
using Dalrirex.Common;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public interface IModalKeyType<TEdo> : IKeyType<TEdo>
    where TEdo : IEdo<TEdo>
{
    IMode<TEdo> Mode { get; }

    HarmonyType IKeyType<TEdo>.HarmonyType => HarmonyType.Modal;

    IModalKey<TEdo> SetTonic(IPitchClass<TEdo> tonic);

    IHarmonicKey<TEdo> IKeyType<TEdo>.SetTonic(IPitchClass<TEdo> tonic) => SetTonic(tonic);
}

/// <summary>
/// A mode on a tonic; transposing moves the tonic and keeps the mode.
/// </summary>
public interface IModalKey<TEdo> : IModalKeyType<TEdo>, IHarmonicKey<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Each access allocates a new key type built from the mode.
    /// </summary>
    IKeyType<TEdo> IHarmonicKey<TEdo>.HarmonicKeyType => new ModalKeyType<TEdo>(Mode);

    IHarmonicKey<TEdo> ITransposable<IIntervalClass<TEdo>, IHarmonicKey<TEdo>>.Transpose(IIntervalClass<TEdo> intervalClass) =>
        new ModalKey<TEdo>(Tonic.Transpose(intervalClass), Mode);
}

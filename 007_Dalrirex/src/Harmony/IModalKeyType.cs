using Dalrirex.Common;
using Dalrirex.Spelled;

namespace Dalrirex.Harmony;

public interface IModalKeyType<TEdo> : IKeyType<TEdo>
    where TEdo : IEdo<TEdo>
{
    IMode<TEdo> Mode { get; }

    /// <summary>
    /// Modal key types always report the modal harmony type.
    /// </summary>
    HarmonyType IKeyType<TEdo>.HarmonyType => HarmonyType.Modal;

    IModalKey<TEdo> SetTonic(IPitchClass<TEdo> tonic);

    /// <summary>
    /// The general SetTonic forwards to the modal one, so a modal type always yields a modal key.
    /// </summary>
    IHarmonicKey<TEdo> IKeyType<TEdo>.SetTonic(IPitchClass<TEdo> tonic) => SetTonic(tonic);
}

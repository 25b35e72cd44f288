/*
 * A transposable, equatable key that exposes its key type and its tonic.
 */
using Dalrirex.Common;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public partial interface IHarmonicKey<TEdo> : ITransposable<IIntervalClass<TEdo>, IHarmonicKey<TEdo>>,
    IEquatable<IHarmonicKey<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IKeyType<TEdo> HarmonicKeyType { get; }
    IPitchClass<TEdo> Tonic { get; }
}

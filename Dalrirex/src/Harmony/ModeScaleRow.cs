/*
 * Declares how keys and modes are described. A key type carries a tonal or modal harmony kind and
 * becomes a concrete harmonic key once SetTonic supplies a tonic. A mode names a scale shape and
 * its characteristic degrees.
 */
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public enum HarmonyType
{
  Tonal,
  Modal,
}

public partial interface IHarmonicKey<TEdo> : IKeyType<TEdo>, IEquatable<IHarmonicKey<TEdo>>
where TEdo : IEdo<TEdo>
{
}

public interface IKeyType<TEdo> : IEquatable<IKeyType<TEdo>>
where TEdo : IEdo<TEdo>
{
  public HarmonyType HarmonyType { get; }

  public IHarmonicKey<TEdo> SetTonic(IPitchClass<TEdo> tonic);
}

public partial interface IMode<TEdo> : IEquatable<IMode<TEdo>>
where TEdo : IEdo<TEdo>
{
  public string Name { get; }
  public IScaleShape<TEdo> Scale { get; }
  public IReadOnlyList<IIntervalClass<TEdo>> CharacteristicDegrees { get; }
}

public enum Tonality
{
  Major,
  Minor
}

/*
 * Defines a scale of spelled pitch classes built on a root pitch class. The shared scale base
 * keeps the shape and root. The overrides give the base its comparers for spelled and enharmonic
 * degrees.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public class Scale<TEdo> :
  ScaleBase<TEdo, IPitchClass<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>,
  IScale<TEdo>
  where TEdo : IEdo<TEdo> {
  override protected IEqualityComparer<IPitchClass<TEdo>> SpelledDegreeEqualityComparer
    => PitchClassEqualityComparer<TEdo>.Instance;
  override protected IEqualityComparer<Dalrirex.Enharmonic.IPitchClass<TEdo>> EnharmonicDegreeEqualityComparer
    => Dalrirex.Enharmonic.PitchClassEqualityComparer<TEdo>.Instance;

  /// <summary>
  /// Shape and Root are set through an object initializer, and neither argument is checked here.
  /// </summary>
  public static IScale<TEdo> New(IScaleShape<TEdo> shape, IPitchClass<TEdo> root) {
    return new Scale<TEdo> {
      Shape = shape,
      Root = root
    };
  }
}

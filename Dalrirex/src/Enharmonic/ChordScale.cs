/*
 * A concrete chord scale pairing a shape with a root pitch class.
 */
using Dalrirex.Core;
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

public class ChordScale<TEdo> :
  ChordScaleBase<TEdo, IPitchClass<TEdo>>,
  IChordScale<TEdo>
  where TEdo : IEdo<TEdo>
{
  /// <summary>
  /// Degree equality uses the shared pitch-class comparer singleton.
  /// </summary>
  protected override IEqualityComparer<IPitchClass<TEdo>> DegreeEqualityComparer =>
    PitchClassEqualityComparer<TEdo>.Instance;

  public static IChordScale<TEdo> New(IChordScaleShape<TEdo> shape, IPitchClass<TEdo> root)
    => new ChordScale<TEdo>() { Shape = shape, Root = root };
}

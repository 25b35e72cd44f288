/*
 * Plugs the spelled pitch-class and chord-scale-shape equality comparers into the generic base
 * comparer, and exposes one shared Instance so callers need not allocate their own.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordScaleEqualityComparer<TEdo> : ChordScaleEqualityComparerBase<IChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
  where TEdo : IEdo<TEdo>
{
  public static readonly ChordScaleEqualityComparer<TEdo> Instance = new();

  protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
  protected override IEqualityComparer<IChordScaleShape<TEdo>> _shapeEqualityComparer => ChordScaleShapeEqualityComparer<TEdo>.Instance;
}

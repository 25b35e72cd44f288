/*
 * Defines a scale whose degrees are spelled interval classes measured from a root interval class.
 * Shape and root storage come from the shared scale base. The overrides give the base its spelled
 * and enharmonic degree comparers.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public class RelativeScale<TEdo> :
  ScaleBase<TEdo, IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>,
  IRelativeScale<TEdo>
  where TEdo : IEdo<TEdo> {
  override protected IEqualityComparer<IIntervalClass<TEdo>> SpelledDegreeEqualityComparer
    => IntervalClassEqualityComparer<TEdo>.Instance;
  override protected IEqualityComparer<Dalrirex.Enharmonic.IIntervalClass<TEdo>> EnharmonicDegreeEqualityComparer
    => Dalrirex.Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;

  /// <summary>
  /// Shape and Root are set through an object initializer, and neither argument is checked here.
  /// </summary>
  public static IRelativeScale<TEdo> New(IScaleShape<TEdo> shape, IIntervalClass<TEdo> root) {
    return new RelativeScale<TEdo> {
      Shape = shape,
      Root = root
    };
  }
}

/*
 * Decides equality of shapes that carry a bass by giving a shared generic base interval-class and
 * chord-shape equality comparers. IChordPrototypeShapeB.Equals uses the static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordPrototypeShapeBEqualityComparer<TEdo> :
    ChordPrototypeShapeBEqualityComparerBase<IChordPrototypeShapeB<TEdo>,
        IChordBShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordPrototypeShapeBEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// The bass interval class is compared with this.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    /// <summary>
    /// The chord shape is compared with this.
    /// </summary>
    protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
}

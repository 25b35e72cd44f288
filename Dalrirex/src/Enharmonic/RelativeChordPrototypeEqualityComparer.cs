/*
 * Decides equality of relative chord prototypes by giving a shared generic base interval-class and
 * chord-shape equality comparers. IRelativeChordPrototype.Equals uses the static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototypeEqualityComparer<TEdo> :
    ChordPrototypeEqualityComparerBase<IRelativeChordPrototype<TEdo>,
        IChordBShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly RelativeChordPrototypeEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// The root interval classes are compared with this.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    /// <summary>
    /// The chord shapes are compared with this.
    /// </summary>
    protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
}

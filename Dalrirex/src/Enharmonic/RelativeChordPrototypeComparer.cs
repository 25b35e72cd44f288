/*
 * Orders relative chord prototypes by giving a shared generic base an interval-class comparer and
 * a chord-shape comparer. IRelativeChordPrototype.CompareTo uses the static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototypeComparer<TEdo> :
    ChordPrototypeComparerBase<IRelativeChordPrototype<TEdo>,
        IChordBShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Shared stateless instance that is reused by each comparison.
    /// </summary>
    public static readonly RelativeChordPrototypeComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
    protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
}

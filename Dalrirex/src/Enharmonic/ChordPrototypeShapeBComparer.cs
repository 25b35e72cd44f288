/*
 * Orders shapes that carry a bass by giving a shared generic base an interval-class comparer and a
 * chord-shape comparer. The base performs the comparison itself. IChordPrototypeShapeB.CompareTo
 * uses the static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordPrototypeShapeBComparer<TEdo> :
    ChordPrototypeShapeBComparerBase<IChordPrototypeShapeB<TEdo>,
        IChordBShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Shared stateless instance, so callers need not allocate a comparer.
    /// </summary>
    public static readonly ChordPrototypeShapeBComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
    protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
}

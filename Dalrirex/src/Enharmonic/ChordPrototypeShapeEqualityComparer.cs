/*
 * Decides equality of chord prototype shapes without a bass by giving a shared generic base
 * interval-class and chord-shape equality comparers. The base performs the check and Instance is
 * the shared entry point.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordPrototypeShapeEqualityComparer<TEdo> :
    ChordPrototypeShapeEqualityComparerBase<IChordPrototypeShape<TEdo>,
        IChordBShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>
    >
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Holds no state, so a single instance serves every caller.
    /// </summary>
    public static readonly ChordPrototypeShapeEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
}

/*
 * Orders relative B-chord prototypes by giving the base an interval-class comparer and a
 * chord-shape comparer. Instance is the shared reusable copy.
 */
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototypeBComparer<TEdo> :
    ChordPrototypeBComparerBase<IRelativeChordPrototypeB<TEdo>, IChordBShape<TEdo>, 
        IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
    protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;

    public static readonly RelativeChordPrototypeBComparer<TEdo> Instance = new();
}

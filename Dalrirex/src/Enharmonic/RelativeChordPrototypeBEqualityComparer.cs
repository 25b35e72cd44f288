/*
 * Decides equality of relative B-chord prototypes by giving the base an interval-class equality
 * comparer and a chord-shape equality comparer. Instance is the shared copy for callers.
 */
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototypeBEqualityComparer<TEdo> :
    ChordPrototypeBEqualityComparerBase<IRelativeChordPrototypeB<TEdo>, IChordBShape<TEdo>, 
        IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;

    public static readonly RelativeChordPrototypeBEqualityComparer<TEdo> Instance = new();
}

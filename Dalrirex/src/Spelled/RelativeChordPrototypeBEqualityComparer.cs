/*
 * Decides equality between relative chord prototypes by giving the shared base class an
 * interval-class equality comparer and a chord-shape equality comparer.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public class RelativeChordPrototypeBEqualityComparer<TEdo>()
    : ChordPrototypeBEqualityComparerBase<IRelativeChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// A single shared instance is enough, because both comparers are themselves shared instances.
    /// </summary>
    public static readonly RelativeChordPrototypeBEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
}

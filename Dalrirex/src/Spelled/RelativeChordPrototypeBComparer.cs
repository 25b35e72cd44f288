/*
 * Orders relative chord prototypes by giving the shared base comparer an interval-class comparer
 * and a chord-shape comparer.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public class RelativeChordPrototypeBComparer<TEdo>()
    : ChordPrototypeBComparerBase<IRelativeChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The instance holds no state of its own, so one shared instance serves every caller.
    /// </summary>
    public static readonly RelativeChordPrototypeBComparer<TEdo> Instance = new();

    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
    protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
}

/*
 * Orders chord-scale shapes by giving the base a degree comparer built on interval ordering.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

public class ChordScaleShapeComparer<TEdo> : ChordScaleShapeComparerBase<IChordScaleShape<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// A new degree comparer is built on every read of this property.
    /// </summary>
    protected override IComparer<IChordScaleShapeDegree<IInterval<TEdo>>> _degreeComparer => new ChordScaleShapeDegreeComparer<IInterval<TEdo>>(IntervalComparer<TEdo>.Instance);

    public static readonly ChordScaleShapeComparer<TEdo> Instance = new();
}

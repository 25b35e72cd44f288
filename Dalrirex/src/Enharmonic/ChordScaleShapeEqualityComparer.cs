/*
 * Decides chord-scale shape equality through a degree equality comparer built on interval
 * equality.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

public class ChordScaleShapeEqualityComparer<TEdo> : ChordScaleShapeEqualityComparerBase<IChordScaleShape<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Every read of this property builds a new degree comparer.
    /// </summary>
    protected override IEqualityComparer<IChordScaleShapeDegree<IInterval<TEdo>>> _degreeEqualityComparer => new ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>>(IntervalEqualityComparer<TEdo>.Instance);

    public static readonly ChordScaleShapeEqualityComparer<TEdo> Instance = new();
}

/*
 * Orders chord scales for an EDO by giving the base comparer a pitch-class comparer and a shape
 * comparer. Instance is the reusable copy that CompareTo uses.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

public class ChordScaleComparer<TEdo> : ChordScaleComparerBase<IChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
    protected override IComparer<IChordScaleShape<TEdo>> _shapeComparer => ChordScaleShapeComparer<TEdo>.Instance;

    public static readonly ChordScaleComparer<TEdo> Instance = new();
}

/*
 * Decides chord-scale equality for an EDO by giving the base comparer pitch-class and shape
 * equality comparers. Instance is the shared copy that IChordScale's Equals goes through.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

public class ChordScaleEqualityComparer<TEdo> : ChordScaleEqualityComparerBase<IChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IChordScaleShape<TEdo>> _shapeEqualityComparer => ChordScaleShapeEqualityComparer<TEdo>.Instance;

    public static readonly ChordScaleEqualityComparer<TEdo> Instance = new();
}

/*
 * Orders spelled chord shapes by plugging the interval comparer into the shared shape-ordering
 * base; Instance is the singleton.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ChordShapeComparer<TEdo> : ChordShapeComparerBase<IChordBShape<TEdo>, IInterval<TEdo>> where TEdo : IEdo<TEdo> {
    public static readonly ChordShapeComparer<TEdo> Instance = new();
    protected override IComparer<IInterval<TEdo>> _intervalComparer => IntervalComparer<TEdo>.Instance;
}

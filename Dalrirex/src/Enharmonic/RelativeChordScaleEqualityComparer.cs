/*
 * Tests relative chord scales for equality by giving the shared base the interval-class and
 * chord-scale-shape equality comparers, so roots and shapes are checked by those rules.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordScaleEqualityComparer<TEdo>
    : ChordScaleEqualityComparerBase<IRelativeChordScale<TEdo>, IChordScaleShape<TEdo>,
        IInterval<TEdo>,
        IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {

    /// <summary>
    /// Stateless singleton, used by IRelativeChordScale.Equals.
    /// </summary>
    public static readonly RelativeChordScaleEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer =>
        IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IChordScaleShape<TEdo>> _shapeEqualityComparer =>
        ChordScaleShapeEqualityComparer<TEdo>.Instance;
}

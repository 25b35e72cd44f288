/*
 * Orders relative chord scales by giving the shared chord-scale comparer base an interval-class
 * comparer for roots and a chord-scale-shape comparer for shapes.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordScaleComparer<TEdo>
    : ChordScaleComparerBase<IRelativeChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>,
        IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {

    /// <summary>
    /// Stateless singleton, used by IRelativeChordScale.CompareTo.
    /// </summary>
    public static readonly RelativeChordScaleComparer<TEdo> Instance = new();

    protected override IComparer<IIntervalClass<TEdo>> _classComparer =>
        IntervalClassComparer<TEdo>.Instance;

    protected override IComparer<IChordScaleShape<TEdo>> _shapeComparer =>
        ChordScaleShapeComparer<TEdo>.Instance;
}

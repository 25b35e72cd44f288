/*
 * Pairs a chord shape with the interval class from the root to the bass, with no fixed root. The
 * bass interval goes to the base class and the shape is kept here. The constructor is private, so
 * outside code builds instances through New.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordPrototypeShapeB<TEdo> : ChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IChordPrototypeShapeB<TEdo> where TEdo : IEdo<TEdo>
{
    public static IChordPrototypeShapeB<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> bass) => new ChordPrototypeShapeB<TEdo>(shape, bass);
    private ChordPrototypeShapeB(IChordBShape<TEdo> shape, IIntervalClass<TEdo> bass) : base(bass) => this.shape = shape;

    /// <summary>
    /// The Common interface reads the interval that the constructor passed to base(bass), so both
    /// views report the same bass.
    /// </summary>
    IIntervalClass<TEdo> Dalrirex.Common.IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => base.IntervalToBass;
    /// <summary>
    /// The base class compares tone classes with interval-class equality.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    private readonly IChordBShape<TEdo> shape;
    public override IChordBShape<TEdo> Shape => shape;
}

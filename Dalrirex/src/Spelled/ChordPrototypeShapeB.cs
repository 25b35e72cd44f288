/*
 * Pairs a spelled chord shape with the interval class that leads from the root to the bass.
 * Instances come only from the two New factories, because the constructor is private. The
 * constructor hands the bass to the base class and keeps the shape itself.
 */
using Dalrirex.Common;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
    public class ChordPrototypeShapeB<TEdo> :
        Common.ChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IChordPrototypeShapeB<TEdo>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>
        /// Builds the shape from the raw intervals first, then wraps it with the bass.
        /// </summary>
        public static IChordPrototypeShapeB<TEdo> New(System.Collections.Generic.IEnumerable<IInterval<TEdo>> intervals, IIntervalClass<TEdo> bass) => new ChordPrototypeShapeB<TEdo>(ChordBShape<TEdo>.New(intervals), bass);
        public static IChordPrototypeShapeB<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> bass) => new ChordPrototypeShapeB<TEdo>(shape, bass);

        private readonly IChordBShape<TEdo> _shape;
        private ChordPrototypeShapeB(IChordBShape<TEdo> shape, IIntervalClass<TEdo> bass) : base(bass) => _shape = shape;

        /// <summary>
        /// Gives the base class spelled interval-class equality for its tone-class comparisons.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        public override IChordBShape<TEdo> Shape => _shape;

        /// <summary>
        /// Both interface views of IntervalToBass return the one value stored by the base class, so
        /// callers see the same bass through either interface.
        /// </summary>
        IIntervalClass<TEdo> IChordClassRShapeB<TEdo>.IntervalToBass => base.IntervalToBass;
        IIntervalClass<TEdo> Dalrirex.Common.IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => base.IntervalToBass;
    }
}

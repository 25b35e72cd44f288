/*
 * Concrete relative chord prototype. It stores the shape and gives the base class the root plus
 * one tone per shape interval, each computed by transposing the root by that interval. The
 * explicit interface members forward to the base class's tone classes, membership test and
 * equivalence ratio, so every interface view reads the same base data.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
    public class RelativeChordPrototype<TEdo> :
        Common.ChordPrototypeBase<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IRelativeChordPrototype<TEdo>
        where TEdo : Core.IEdo<TEdo>
    {
        public static IRelativeChordPrototype<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root)
            => new RelativeChordPrototype<TEdo>(shape, root);

        private readonly IChordBShape<TEdo> _shape;
        /// <summary>
        /// Worked example: with a major-second root and shape intervals of unison, major third and
        /// perfect fifth, the tones passed to the base are a major second, an augmented fourth and
        /// a major sixth.
        /// </summary>
        public RelativeChordPrototype(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root)
            : base(root, shape.Intervals.Select(interval => root.Transpose(interval))) => _shape = shape;

        /// <summary>
        /// Gives the base class spelled interval-class equality for comparing tones.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        public override IChordBShape<TEdo> Shape => _shape;

        /// <summary>
        /// Each explicit member below forwards to the base class, so all interface views answer
        /// from the same root and tones.
        /// </summary>
        bool IRelativeChordClassR<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => base.Contains(intervalClass);

        System.Collections.Generic.IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeChordClass<TEdo>.ToneClasses => base.ToneClasses;

        Fraction Continuous.IRelativeChordClass.EquivalenceRatio => base.EquivalenceRatio;

        System.Collections.Generic.IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClass<IIntervalClass<TEdo>>.ToneClasses => base.ToneClasses;
        bool Common.IChordClass<IIntervalClass<TEdo>>.Contains(IIntervalClass<TEdo> pitchClass) => base.Contains(pitchClass);
    }
}

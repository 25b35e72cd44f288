/*
 * Spelled chord prototype shape that wraps a chord shape, with matching ordering and equality
 * comparers. A shape can come from a ready chord shape or from a list of intervals, which is first
 * turned into a chord shape. The comparers plug interval-class and shape comparison into generic
 * base comparers.
 */
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Common;

namespace Dalrirex.Spelled {
    public class ChordPrototypeShape<TEdo> : ChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IChordPrototypeShape<TEdo> where TEdo : IEdo<TEdo> {
        private readonly IChordBShape<TEdo> _shape;

        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer { get { return IntervalClassEqualityComparer<TEdo>.Instance; } }

        public override IChordBShape<TEdo> Shape { get { return _shape; } }

        /// <summary>
        /// Builds the chord shape from the intervals first, then wraps it like the other overload.
        /// </summary>
        public static IChordPrototypeShape<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) { return new ChordPrototypeShape<TEdo>(ChordBShape<TEdo>.New(intervals)); }
        public static IChordPrototypeShape<TEdo> New(IChordBShape<TEdo> shape) { return new ChordPrototypeShape<TEdo>(shape); }

        /// <summary>
        /// The base constructor gets null, so the wrapped shape lives only in _shape and reaches
        /// callers through the Shape override.
        /// </summary>
        public ChordPrototypeShape(IChordBShape<TEdo> shape) : base(null) { _shape = shape; }
    }

    /// <summary>
    /// Singleton Instance, and the overrides hand the interval-class and shape comparers to the
    /// base.
    /// </summary>
    public class ChordPrototypeShapeComparer<TEdo> : ChordPrototypeShapeComparerBase<IChordPrototypeShape<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> { public static readonly ChordPrototypeShapeComparer<TEdo> Instance = new ChordPrototypeShapeComparer<TEdo>();
        protected override IComparer<IIntervalClass<TEdo>> _classComparer { get { return IntervalClassComparer<TEdo>.Instance; } }
        protected override IComparer<IChordBShape<TEdo>> _shapeComparer { get { return ChordShapeComparer<TEdo>.Instance; } }
        public ChordPrototypeShapeComparer() { }
    }

    /// <summary>
    /// Equality counterpart of the comparer above, using interval-class and shape equality.
    /// </summary>
    public class ChordPrototypeShapeEqualityComparer<TEdo> : ChordPrototypeShapeEqualityComparerBase<IChordPrototypeShape<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> { public static readonly ChordPrototypeShapeEqualityComparer<TEdo> Instance = new ChordPrototypeShapeEqualityComparer<TEdo>();
        protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer { get { return IntervalClassEqualityComparer<TEdo>.Instance; } }
        protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer { get { return ChordShapeEqualityComparer<TEdo>.Instance; } }
        public ChordPrototypeShapeEqualityComparer() { }
    }
}

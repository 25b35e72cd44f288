/*
 * Interface whose default members give a spelled chord prototype shape its behaviour in terms of
 * its one Shape. Interval queries, the enharmonic views and the derived prototypes all read Shape,
 * and comparison and equality defer to the singleton comparers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;
using Dalrirex.Core;

namespace Dalrirex.Spelled {
    public interface IChordPrototypeShape<TEdo> : Enharmonic.IChordPrototypeShape<TEdo>, IChordClassRShape<TEdo>, IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>, IComparable<IChordPrototypeShape<TEdo>>, IEquatable<IChordPrototypeShape<TEdo>> where TEdo : IEdo<TEdo> {
        Enharmonic.IChordBShape<TEdo> IChordPrototypeShape<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordBShape<TEdo>>.Shape { get { return Shape; } }
        /// <summary>
        /// The cast picks the inherited Shape, since a bare Shape here would name this property and
        /// recurse without end.
        /// </summary>
        new IChordBShape<TEdo> Shape { get { return ((IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape; } }
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals { get { return Shape.Intervals; } }
        IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.Intervals { get { return Shape.Intervals; } }
        bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) { return Shape.Contains(intervalClass); }
        /// <summary>
        /// Matches with the Enharmonic interval-class equality comparer instead of Shape's own
        /// Contains.
        /// </summary>
        bool IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.ContainsInterval(Enharmonic.IIntervalClass<TEdo> intervalClass) { return Shape.Intervals.Contains(intervalClass, Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance); }
        /// <summary>
        /// Keeps the intervals whose Degree is not listed and builds a new shape, so Omit(5) drops
        /// every interval of degree 5, and calling it with no arguments keeps all intervals.
        /// </summary>
        IChordPrototypeShape<TEdo> Omit(params int[] omissions) {
            return ChordPrototypeShape<TEdo>.New(Shape.Intervals.Where(i => !omissions.Contains(i.Degree)));
        }
        /// <summary>
        /// Hides the inherited SetBass, AbsolutelyFrom and RelativelyTo with spelled return types,
        /// and each builds a new object from Shape and the argument.
        /// </summary>
        new IChordPrototypeShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass) {
            return ChordPrototypeShapeB<TEdo>.New(Shape, bass);
        }
        new IChordPrototype<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) {
            return ChordPrototype<TEdo>.New(Shape, root);
        }
        new IRelativeChordPrototype<TEdo> RelativelyTo(IIntervalClass<TEdo> root) {
            return RelativeChordPrototype<TEdo>.New(Shape, root);
        }
        int IComparable<IChordPrototypeShape<TEdo>>.CompareTo(IChordPrototypeShape<TEdo> other) {
            return ChordPrototypeShapeComparer<TEdo>.Instance.Compare(this, other);
        }
        bool IEquatable<IChordPrototypeShape<TEdo>>.Equals(IChordPrototypeShape<TEdo> other) {
            return ChordPrototypeShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
        }
    }
}

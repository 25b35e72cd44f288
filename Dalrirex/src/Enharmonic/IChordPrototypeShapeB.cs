/*
 * Gives default behaviour to any shape that carries a bass. Its intervals and interval lookup are
 * taken from Shape. It can be placed at an absolute pitch class or at a relative interval class.
 * Ordering and equality go to the singleton comparers, so implementing classes only supply Shape
 * and IntervalToBass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IChordPrototypeShapeB<TEdo> :
    IChordPrototypeShape<TEdo>,
    IChordClassRShapeB<TEdo>,
    Dalrirex.Common.IChordPrototypeShapeB<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>,
    IComparable<IChordPrototypeShapeB<TEdo>>,
    IEquatable<IChordPrototypeShapeB<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IReadOnlyCollection<IIntervalClass<TEdo>> Dalrirex.Common.IChordClassShape<IIntervalClass<TEdo>>.Intervals => Shape.Intervals;
    /// <summary>
    /// Membership uses interval-class equality rather than reference equality.
    /// </summary>
    bool Dalrirex.Common.IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => Intervals.Contains(intervalClass, IntervalClassEqualityComparer<TEdo>.Instance);

    /// <summary>
    /// The bass is not stored; it is derived by transposing the given root by IntervalToBass. For
    /// example, a root r with bass interval b gives the bass r transposed by b.
    /// </summary>
    IChordPrototypeB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) => ChordPrototypeB<TEdo>.New(Shape, root, root.Transpose(IntervalToBass));
    /// <summary>
    /// The same derivation as AbsolutelyFrom, but the root is an interval class, so the result
    /// stays relative.
    /// </summary>
    IRelativeChordPrototypeB<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordPrototypeB<TEdo>.New(Shape, interval, interval.Transpose(IntervalToBass));

    /// <summary>
    /// CompareTo and Equals use the same singleton comparers as the explicit comparer classes, so
    /// sorting and hashing stay consistent.
    /// </summary>
    int IComparable<IChordPrototypeShapeB<TEdo>>.CompareTo(IChordPrototypeShapeB<TEdo> other) => ChordPrototypeShapeBComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordPrototypeShapeB<TEdo>>.Equals(IChordPrototypeShapeB<TEdo> other) => ChordPrototypeShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/*
 * Supplies default behaviour for spelled, bass-aware chord prototype shapes. Intervals and
 * membership are read from Shape, and the bass is read from IntervalToBass. Omit builds a new
 * shape without the chosen degrees. AbsolutelyFrom and RelativelyTo place the shape on a root and
 * get the bass by transposing that root by IntervalToBass. Ordering and equality delegate to the
 * singleton comparers, so they agree with those classes.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
    public interface IChordPrototypeShapeB<TEdo> :
        Enharmonic.IChordPrototypeShapeB<TEdo>,
        IChordPrototypeShape<TEdo>,
        IChordClassRShapeB<TEdo>,
        Common.IChordPrototypeShapeB<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>,
        System.IComparable<IChordPrototypeShapeB<TEdo>>,
        System.IEquatable<IChordPrototypeShapeB<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>
        /// The cast picks the spelled IntervalToBass, because several base interfaces declare a
        /// member with that name. The spelled value is returned as its enharmonic view.
        /// </summary>
        Enharmonic.IIntervalClass<TEdo> Dalrirex.Common.IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => ((IChordClassRShapeB<TEdo>)this).IntervalToBass;

        /// <summary>
        /// Both views return the same collection, read from the shape.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClassShape<IIntervalClass<TEdo>>.Intervals => ((IChordPrototypeShape<TEdo>)this).Shape.Intervals;
        System.Collections.Generic.IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> Common.IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.Intervals => ((IChordPrototypeShape<TEdo>)this).Shape.Intervals;

        /// <summary>
        /// Membership in the spelled view uses spelled interval-class equality. The enharmonic view
        /// below uses enharmonic equality, so the two views test membership with different
        /// comparers.
        /// </summary>
        bool Common.IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ((IChordClassRShape<TEdo>)this).Intervals.Contains(intervalClass, IntervalClassEqualityComparer<TEdo>.Instance);
        bool Common.IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.ContainsInterval(Enharmonic.IIntervalClass<TEdo> intervalClass) => ((IChordClassRShape<TEdo>)this).Intervals.Contains<Enharmonic.IIntervalClass<TEdo>>(intervalClass, Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance);

        /// <summary>
        /// Keeps every interval whose Degree is not in omissions and builds a fresh shape from the
        /// rest. IntervalToBass is passed through unchanged, even when its degree was omitted. With
        /// no omissions, the new shape has the same intervals.
        /// </summary>
        IChordPrototypeShapeB<TEdo> Omit(params int[] omissions) => ChordPrototypeShapeB<TEdo>.New(((IChordPrototypeShape<TEdo>)this).Shape.Intervals.Where(i => !omissions.Contains(i.Degree)), ((IChordClassRShapeB<TEdo>)this).IntervalToBass);

        /// <summary>
        /// The bass pitch class is the root transposed by IntervalToBass. For example, with a
        /// major-third bass interval, the bass is the note a major third above the root.
        /// </summary>
        new IChordPrototypeB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) => ChordPrototypeB<TEdo>.New(((IChordPrototypeShape<TEdo>)this).Shape, root, root.Transpose(((IChordClassRShapeB<TEdo>)this).IntervalToBass));

        /// <summary>
        /// Works like AbsolutelyFrom, but the root is an interval class, so the bass is that
        /// interval transposed by IntervalToBass.
        /// </summary>
        new IRelativeChordPrototypeB<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordPrototypeB<TEdo>.New(((IChordPrototypeShape<TEdo>)this).Shape, interval, interval.Transpose(((IChordClassRShapeB<TEdo>)this).IntervalToBass));
        
        /// <summary>
        /// Delegating to the singletons keeps CompareTo and Equals consistent with the comparer
        /// classes.
        /// </summary>
        int System.IComparable<IChordPrototypeShapeB<TEdo>>.CompareTo(IChordPrototypeShapeB<TEdo> other) => ChordPrototypeShapeBComparer<TEdo>.Instance.Compare(this, other);
        bool System.IEquatable<IChordPrototypeShapeB<TEdo>>.Equals(IChordPrototypeShapeB<TEdo> other) => ChordPrototypeShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

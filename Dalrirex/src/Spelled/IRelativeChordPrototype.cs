/*
 * Describes a spelled chord prototype placed relative to a root interval class. It gives defaults
 * for its shape, transposition, bass assignment and absolute placement. Both enharmonic Shape
 * views resolve to the spelled Shape, which reads the Common interface's Shape, so one
 * implementing member serves them all. Ordering and equality go through the relative-prototype
 * comparer singletons.
 */
using Dalrirex.Common;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
    public interface IRelativeChordPrototype<TEdo> :
        Enharmonic.IChordPrototypeShape<TEdo>,
        Enharmonic.IRelativeChordClass<TEdo>,
        Enharmonic.IRelativeChordPrototype<TEdo>,
        Continuous.IRelativeChordClass,
        Generic.IRelativeChordClass,
        Spelling.IRelativeChordClass,
        IChordPrototypeShape<TEdo>,
        IRelativeChordClassR<TEdo>,
        IRelativeChordClass<TEdo>,
        Common.IChordPrototype<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>,
        Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototype<TEdo>>,
        System.IComparable<IRelativeChordPrototype<TEdo>>,
        System.IEquatable<IRelativeChordPrototype<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        Enharmonic.IChordBShape<TEdo> Common.IChordPrototypeShape<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordBShape<TEdo>>.Shape => Shape;
        Enharmonic.IChordBShape<TEdo> Common.IChordPrototype<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordBShape<TEdo>>.Shape => Shape;

        /// <summary>
        /// The cast reaches the implementer's Shape. An unqualified Shape here would bind to this
        /// same member and call itself.
        /// </summary>
        new IChordBShape<TEdo> Shape => ((Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;

        /// <summary>
        /// Keeps the shape and adds the interval to the root. For example, a perfect-fifth root
        /// transposed by a major second gives a major-sixth root.
        /// </summary>
        new IRelativeChordPrototype<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordPrototype<TEdo>.New(Shape, ((IRelativeChordClassR<TEdo>)this).Root.Add(interval));
        /// <summary>
        /// The ITransposable member forwards to the new Transpose, so both give the same result.
        /// </summary>
        IRelativeChordPrototype<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototype<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// Shape and root are kept, and the bass is passed on as given, with no transposition from
        /// the root.
        /// </summary>
        IRelativeChordPrototypeB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordPrototypeB<TEdo>.New(Shape, ((IRelativeChordClassR<TEdo>)this).Root, bass);

        /// <summary>
        /// The absolute root is the given pitch class transposed by the relative root.
        /// </summary>
        new IChordPrototype<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordPrototype<TEdo>.New(Shape, pitch.Transpose(((IRelativeChordClassR<TEdo>)this).Root));

        /// <summary>
        /// Ordering and equality follow the relative-prototype comparer singletons.
        /// </summary>
        int System.IComparable<IRelativeChordPrototype<TEdo>>.CompareTo(IRelativeChordPrototype<TEdo> other) => Spelled.RelativeChordPrototypeComparer<TEdo>.Instance.Compare(this, other);
        bool System.IEquatable<IRelativeChordPrototype<TEdo>>.Equals(IRelativeChordPrototype<TEdo> other) => Spelled.RelativeChordPrototypeEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

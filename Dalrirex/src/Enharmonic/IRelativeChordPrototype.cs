/*
 * Describes a chord prototype whose root is an interval class instead of a pitch class.
 * Transposing it shifts only that relative root and keeps the shape. SetBass adds a bass and gives
 * the bass-bearing variant. AbsolutelyFrom anchors it at a real pitch class. Comparison and
 * equality go to the singleton comparers of this namespace.
 */
using System;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordPrototype<TEdo> :
    IChordPrototypeShape<TEdo>
    , IRelativeChordClassR<TEdo>
    , Dalrirex.Common.IChordPrototype<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>
    , Dalrirex.Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototype<TEdo>>
    , IComparable<IRelativeChordPrototype<TEdo>>
    , IEquatable<IRelativeChordPrototype<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Re-declares Shape through a cast to the Common interface, which settles the ambiguity
    /// between the Shape members inherited from several interfaces.
    /// </summary>
    new IChordBShape<TEdo> Shape => ((Dalrirex.Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;
    /// <summary>
    /// The Common interface's Transpose forwards here, so both views return the same result.
    /// </summary>
    IRelativeChordPrototype<TEdo> Dalrirex.Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototype<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// A new instance is returned with the same shape and the root moved by the interval; the
    /// receiver is unchanged.
    /// </summary>
    IRelativeChordPrototype<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordPrototype<TEdo>.New(Shape, Root.Add(interval));
    IRelativeChordPrototypeB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordPrototypeB<TEdo>.New(Shape, Root, bass);

    /// <summary>
    /// The absolute root is the pitch transposed by the relative root, so a relative root r placed
    /// on pitch p gives p transposed by r.
    /// </summary>
    IChordPrototype<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordPrototype<TEdo>.New(Shape, pitch.Transpose(Root));

    int IComparable<IRelativeChordPrototype<TEdo>>.CompareTo(IRelativeChordPrototype<TEdo> other) => RelativeChordPrototypeComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordPrototype<TEdo>>.Equals(IRelativeChordPrototype<TEdo> other) => RelativeChordPrototypeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/*
 * Describes a spelled chord prototype whose root and bass are interval classes rather than pitch
 * classes, so it is placed only relative to a reference pitch. Default members route the
 * enharmonic interface views to the spelled properties and derive the root-to-bass interval. They
 * also build new instances on transposition or when anchored at a pitch class.
 */
using System;
using System.Reflection.Metadata;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public interface IRelativeChordPrototypeB<TEdo>
        : Enharmonic.IRelativeChordPrototypeB<TEdo>
        , Enharmonic.IChordPrototypeShapeB<TEdo>
        , Enharmonic.IChordPrototypeShape<TEdo>
        , Enharmonic.IChordClassRShape<TEdo>
        , Enharmonic.IChordClassRShapeB<TEdo>
        , IRelativeChordPrototype<TEdo>
        , IChordPrototypeShapeB<TEdo>
        , IRelativeChordClassRB<TEdo>
        , IChordPrototypeB<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>
        , ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototypeB<TEdo>>
        , IComparable<IRelativeChordPrototypeB<TEdo>>
        , IEquatable<IRelativeChordPrototypeB<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        Enharmonic.IChordBShape<TEdo> IChordPrototype<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordBShape<TEdo>>.Shape => Shape;

        /// <summary>
        /// Both interval-to-bass views are worked out from Root to BassClass on each access, not
        /// stored.
        /// </summary>
        Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);

        Enharmonic.IIntervalClass<TEdo> IGetBassClass<Enharmonic.IIntervalClass<TEdo>>.BassClass => BassClass;
        /// <summary>
        /// Hides the inherited member and reads the value back through the spelled IGetBassClass
        /// view, which the implementing type supplies.
        /// </summary>
        new IIntervalClass<TEdo> BassClass => ((IGetBassClass<IIntervalClass<TEdo>>)this).BassClass;


        new IChordBShape<TEdo> Shape => ((IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;

        /// <summary>
        /// Root and bass move by the same interval and the shape is kept, so the root-to-bass
        /// interval stays unchanged.
        /// </summary>
        new IRelativeChordPrototypeB<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordPrototypeB<TEdo>.New(Shape, Root.Add(interval), BassClass.Add(interval));
        IRelativeChordPrototypeB<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototypeB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// The pitch class is transposed by Root and by BassClass to give the absolute root and
        /// bass.
        /// </summary>
        IChordPrototypeB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordPrototypeB<TEdo>.New(Shape, pitch.Transpose(Root), pitch.Transpose(BassClass));

        int IComparable<IRelativeChordPrototypeB<TEdo>>.CompareTo(IRelativeChordPrototypeB<TEdo>? other) => RelativeChordPrototypeBComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordPrototypeB<TEdo>>.Equals(IRelativeChordPrototypeB<TEdo> other) => RelativeChordPrototypeBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

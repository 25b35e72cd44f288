/*
 * Describes a relative chord prototype that also carries a relative bass class. The root-to-bass
 * interval is derived from Root and BassClass rather than stored. Transposing moves both together,
 * and AbsolutelyFrom anchors both at one pitch class. Ordering and equality go to the singleton
 * comparers.
 */
using System;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordPrototypeB<TEdo> :
    IChordPrototypeShapeB<TEdo>,
    IRelativeChordClassRB<TEdo>,
    Dalrirex.Common.IChordPrototypeB<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>,
    Dalrirex.Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototypeB<TEdo>>,
    IComparable<IRelativeChordPrototypeB<TEdo>>,
    IEquatable<IRelativeChordPrototypeB<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Derived as the interval from Root to BassClass, so it always follows the two stored classes.
    /// </summary>
    IIntervalClass<TEdo> Dalrirex.Common.IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);
    IIntervalClass<TEdo> Dalrirex.Common.IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass;
    new IIntervalClass<TEdo> BassClass => ((Dalrirex.Common.IGetBassClass<IIntervalClass<TEdo>>)this).BassClass;
    /// <summary>
    /// The cast settles the ambiguity between the Shape members inherited from several interfaces.
    /// </summary>
    new IChordBShape<TEdo> Shape => ((Dalrirex.Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;
    IRelativeChordPrototypeB<TEdo> Dalrirex.Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordPrototypeB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Root and bass are moved by the same interval, so the root-to-bass interval stays the same
    /// after transposing.
    /// </summary>
    new IRelativeChordPrototypeB<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordPrototypeB<TEdo>.New(Shape, Root.Add(interval), BassClass.Add(interval));
    /// <summary>
    /// The pitch is transposed separately by Root and by BassClass, which keeps their spacing. For
    /// example, root r and bass s on pitch p give p+r and p+s.
    /// </summary>
    IChordPrototypeB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordPrototypeB<TEdo>.New(Shape, pitch.Transpose(Root), pitch.Transpose(BassClass));

    int IComparable<IRelativeChordPrototypeB<TEdo>>.CompareTo(IRelativeChordPrototypeB<TEdo> other) => RelativeChordPrototypeBComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordPrototypeB<TEdo>>.Equals(IRelativeChordPrototypeB<TEdo> other) => RelativeChordPrototypeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

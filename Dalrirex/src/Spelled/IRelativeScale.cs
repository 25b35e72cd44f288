/*
 * Defines a spelled scale whose root is an interval class rather than a pitch, layered on the
 * enharmonic relative scale. Members redeclared with `new` return spelled types, and the explicit
 * implementations route the enharmonic and generic views back to them, so every view reads the
 * same Shape and Root. Transpose returns a new relative scale, AbsolutelyFrom anchors it on a
 * pitch, and ordering and equality go to shared singleton comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IRelativeScale<TEdo>
    : IScaleShape<TEdo>,
        Enharmonic.IRelativeScale<TEdo>,
        IScale<IIntervalClass<TEdo>, IIntervalClass<TEdo>, IScaleShape<TEdo>>,
        IGetRoot<IIntervalClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IRelativeScale<TEdo>>,
        IComparable<IRelativeScale<TEdo>>,
        IEquatable<IRelativeScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    new IScaleShape<TEdo> Shape { get; }
    new IIntervalClass<TEdo> Root { get; }
    new IReadOnlyCollection<IIntervalClass<TEdo>> Degrees { get; }

    Enharmonic.IScaleShape<TEdo> IScale<
        Enharmonic.IIntervalClass<TEdo>,
        Enharmonic.IIntervalClass<TEdo>,
        Enharmonic.IScaleShape<TEdo>
    >.Shape => Shape;

    Enharmonic.IIntervalClass<TEdo> IGetRoot<Enharmonic.IIntervalClass<TEdo>>.Root => Root;
    IReadOnlyCollection<
        Enharmonic.IIntervalClass<TEdo>
    > Enharmonic.IRelativeScale<TEdo>.Degrees => Degrees;

    /// <summary>
    /// An enharmonic degree is tested by taking the interval from Root to it and asking the shape
    /// whether it holds that interval.
    /// </summary>
    bool IScale<
            Enharmonic.IIntervalClass<TEdo>,
            Enharmonic.IIntervalClass<TEdo>,
            Enharmonic.IScaleShape<TEdo>
        >.Contains(Enharmonic.IIntervalClass<TEdo> degree) =>
        Shape.ContainsInterval(Root.GetIntervalTo(degree));

    IRelativeScale<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeScale<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval
    ) => Transpose(interval);

    /// <summary>
    /// Only the root moves; the same Shape instance is handed to the new scale.
    /// </summary>
    new IRelativeScale<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        RelativeScale<TEdo>.New(Shape, Root.Transpose(interval));

    /// <summary>
    /// The absolute root is the given pitch transposed by this scale's relative Root, with the
    /// shape kept as is.
    /// </summary>
    IScale<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => Scale<TEdo>.New(Shape, pitch.Transpose(Root));

    int IComparable<IRelativeScale<TEdo>>.CompareTo(IRelativeScale<TEdo>? other) => RelativeScaleComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeScale<TEdo>>.Equals(IRelativeScale<TEdo>? other) => RelativeScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
}

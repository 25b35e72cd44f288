/*
 * Defines a spelled scale rooted on a pitch class, extending the enharmonic scale. Spelled members
 * hidden with `new` are exposed again through explicit enharmonic and generic implementations, so
 * all views share one Shape and Root. Transpose moves the root, RelativelyTo turns the root into
 * an interval from a given pitch, and comparisons go to the singleton scale comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IScale<TEdo>
    : IScaleShape<TEdo>,
        Enharmonic.IScale<TEdo>,
        IScale<IIntervalClass<TEdo>, IPitchClass<TEdo>, IScaleShape<TEdo>>,
        IGetRoot<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IScale<TEdo>>,
        IComparable<IScale<TEdo>>,
        IEquatable<IScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    new IScaleShape<TEdo> Shape { get; }
    new IPitchClass<TEdo> Root { get; }
    new IReadOnlyCollection<IPitchClass<TEdo>> Degrees { get; }

    Enharmonic.IScaleShape<TEdo> IScale<Enharmonic.IIntervalClass<TEdo>, Enharmonic.IPitchClass<TEdo>, Enharmonic.IScaleShape<TEdo>>.Shape => Shape;
    Enharmonic.IPitchClass<TEdo> IGetRoot<Enharmonic.IPitchClass<TEdo>>.Root => Root;
    IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> Enharmonic.IScale<TEdo>.Degrees => Degrees;

    /// <summary>
    /// An enharmonic pitch class belongs when the interval from Root to it is one of the shape's
    /// intervals.
    /// </summary>
    bool IScale<
            Enharmonic.IIntervalClass<TEdo>,
            Enharmonic.IPitchClass<TEdo>,
            Enharmonic.IScaleShape<TEdo>
        >.Contains(Enharmonic.IPitchClass<TEdo> degree) =>
        Shape.ContainsInterval(Root.GetIntervalTo(degree));
    
    IScale<TEdo> ITransposable<IIntervalClass<TEdo>, IScale<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
        Transpose(interval);

    new IScale<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        Scale<TEdo>.New(Shape, Root.Transpose(interval));

    /// <summary>
    /// Reverses IRelativeScale.AbsolutelyFrom: the relative root is the interval from the given
    /// pitch to Root, and the shape is reused.
    /// </summary>
    IRelativeScale<TEdo> RelativelyTo(IPitch<TEdo> pitch) =>
        RelativeScale<TEdo>.New(Shape, pitch.GetIntervalTo(Root));

    int IComparable<IScale<TEdo>>.CompareTo(IScale<TEdo>? other) => ScaleComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IScale<TEdo>>.Equals(IScale<TEdo>? other) => ScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
}

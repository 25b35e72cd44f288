/*
 * Defines the spelled scale shape, an ordered list of spelled interval classes that can be
 * anchored on a pitch class as a Scale or on an interval class as a RelativeScale, with ordering
 * and equality handled by singleton comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IScaleShape<TEdo>
    : Enharmonic.IScaleShape<TEdo>,
        Common.IScaleShape<IIntervalClass<TEdo>>,
        IComparable<IScaleShape<TEdo>>,
        IEquatable<IScaleShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The cast is required: an unqualified IntervalDegrees here would name this member itself and
    /// recurse.
    /// </summary>
    new IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees =>
        ((Common.IScaleShape<IIntervalClass<TEdo>>)this).
            IntervalDegrees;

    IScale<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => Scale<TEdo>.New(this, pitch);

    IRelativeScale<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeScale<TEdo>.New(this, interval);

    int IComparable<IScaleShape<TEdo>>.CompareTo(IScaleShape<TEdo>? other) => ScaleShapeComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IScaleShape<TEdo>>.Equals(IScaleShape<TEdo>? other) => ScaleShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

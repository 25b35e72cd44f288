/*
 * An absolute scale is a scale shape placed on a pitch-class root. Transpose moves the root by an
 * interval class and keeps the shape. RelativelyTo re-expresses the scale as an offset from a
 * given pitch, the inverse of RelativeScale's AbsolutelyFrom. ScaleComparer and
 * ScaleEqualityComparer pair pitch-class comparison of roots with shape comparison and back
 * CompareTo and Equals.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IScale<TEdo> : IScaleShape<TEdo>, Dalrirex.Common.IScale<IIntervalClass<TEdo>, IPitchClass<TEdo>, IScaleShape<TEdo>>, IGetRoot<IPitchClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IScale<TEdo>>, IComparable<IScale<TEdo>>, IEquatable<IScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IReadOnlyCollection<IPitchClass<TEdo>> Degrees { get; }
    /// <summary>
    /// Interval degrees are the shape's own, independent of where the root sits.
    /// </summary>
    IReadOnlyList<IIntervalClass<TEdo>> Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>.IntervalDegrees => Shape.IntervalDegrees;

    IScale<TEdo> ITransposable<IIntervalClass<TEdo>, IScale<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

    /// <summary>
    /// Root 2 transposed by 5 gives root 7, and the degrees follow from the same shape.
    /// </summary>
    new IScale<TEdo> Transpose(IIntervalClass<TEdo> interval) => Scale<TEdo>.New(Shape, Root.Transpose(interval));
    /// <summary>
    /// Root is the interval from the pitch to the scale root. It is the inverse of
    /// IRelativeScale.AbsolutelyFrom.
    /// </summary>
    IRelativeScale<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeScale<TEdo>.New(Shape, pitch.GetIntervalTo(Root));

    /// <summary>
    /// Explicit members go through the shared singletons, so CompareTo and Equals agree with those
    /// comparers used elsewhere.
    /// </summary>
    int IComparable<IScale<TEdo>>.CompareTo(IScale<TEdo>? other) => ScaleComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IScale<TEdo>>.Equals(IScale<TEdo>? other) => ScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ScaleComparer<TEdo> : ScaleComparerBase<IScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly ScaleComparer<TEdo> Instance = new();
    /// <summary>
    /// Roots here are pitch classes, unlike RelativeScaleComparer, which compares interval classes.
    /// </summary>
    protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
    protected override IComparer<IScaleShape<TEdo>> _shapeComparer => ScaleShapeComparer<TEdo>.Instance;
}

public class ScaleEqualityComparer<TEdo> : ScaleEqualityComparerBase<IScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly ScaleEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IScaleShape<TEdo>> _shapeEqualityComparer => ScaleShapeEqualityComparer<TEdo>.Instance;
}

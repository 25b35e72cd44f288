/*
 * A relative scale is a scale shape anchored at an interval class, an offset from some later
 * pitch, rather than at a pitch class. Transpose moves that offset and keeps the shape.
 * AbsolutelyFrom fixes the scale on a concrete pitch by transposing the pitch by Root, undoing
 * Scale.RelativelyTo. The comparers pair interval-class comparison of roots with scale-shape
 * comparison through the generic scale comparer bases.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeScale<TEdo> : IScaleShape<TEdo>, IScale<IIntervalClass<TEdo>, IIntervalClass<TEdo>, IScaleShape<TEdo>>, IGetRoot<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeScale<TEdo>>, IComparable<IRelativeScale<TEdo>>, IEquatable<IRelativeScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IReadOnlyCollection<IIntervalClass<TEdo>> Degrees { get; }
    /// <summary>
    /// Interval degrees come straight from Shape, unshifted by Root.
    /// </summary>
    IReadOnlyList<IIntervalClass<TEdo>> Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>.IntervalDegrees => Shape.IntervalDegrees;

    /// <summary>
    /// Routes the interface's Transpose to the new one below, so either call path yields the same
    /// scale.
    /// </summary>
    IRelativeScale<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeScale<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);    
    new IRelativeScale<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeScale<TEdo>.New(Shape, Root.Transpose(interval));

    /// <summary>
    /// A root 7 steps above a pitch at step 2 gives a scale rooted 9 steps up.
    /// </summary>
    IScale<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => Scale<TEdo>.New(Shape, pitch.Transpose(Root));

    /// <summary>
    /// Both members go through the shared comparer instances, so CompareTo and Equals match sorting
    /// and lookup done with those comparers directly.
    /// </summary>
    int IComparable<IRelativeScale<TEdo>>.CompareTo(IRelativeScale<TEdo>? other) => RelativeScaleComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IRelativeScale<TEdo>>.Equals(IRelativeScale<TEdo>? other) => RelativeScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class RelativeScaleComparer<TEdo> : ScaleComparerBase<IRelativeScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeScaleComparer<TEdo> Instance = new();
    /// <summary>
    /// Roots here are interval classes, so they are compared as interval classes.
    /// </summary>
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
    protected override IComparer<IScaleShape<TEdo>> _shapeComparer => ScaleShapeComparer<TEdo>.Instance;
}

public class RelativeScaleEqualityComparer<TEdo> : ScaleEqualityComparerBase<IRelativeScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeScaleEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IScaleShape<TEdo>> _shapeEqualityComparer => ScaleShapeEqualityComparer<TEdo>.Instance;
}

/*
 * Models a scale shape as a set of interval classes measured from no particular root. ScaleShape
 * sorts them and drops duplicates when IntervalDegrees is initialised, so shapes given the same
 * intervals in any order or with repeats hold equal lists. The interface's defaults place a shape
 * on a pitch class for an absolute scale or on an interval class for a relative one. Ordering and
 * equality go through the shared ScaleShape comparers, built on interval-class comparison.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IScaleShape<TEdo> : Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>, IComparable<IScaleShape<TEdo>>, IEquatable<IScaleShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IScale<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => Scale<TEdo>.New(this, pitch);
    IRelativeScale<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeScale<TEdo>.New(this, interval);

    int IComparable<IScaleShape<TEdo>>.CompareTo(IScaleShape<TEdo>? other) => ScaleShapeComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IScaleShape<TEdo>>.Equals(IScaleShape<TEdo>? other) => ScaleShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

[DebuggerDisplay("{ToString()}")]
public class ScaleShape<TEdo> : IScaleShape<TEdo> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Set only through the IntervalDegrees init accessor, so it always holds the sorted,
    /// deduplicated list.
    /// </summary>
    protected IReadOnlyList<IIntervalClass<TEdo>> _degrees;

    public required IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees
    {
        get => _degrees;
        // Order is a stable sort and Distinct keeps the first of each equal run, so for repeats
        // the earliest one given survives.
        init => _degrees = [.. value.Order(IntervalClassComparer<TEdo>.Instance).Distinct(IntervalClassEqualityComparer<TEdo>.Instance)];
    }

    /// <summary>
    /// Uses the same equality comparer as the deduplication above, so membership agrees with what
    /// counted as a duplicate; a linear scan over the list.
    /// </summary>
    public bool ContainsInterval(IIntervalClass<TEdo> degree)
    {
        var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
        return IntervalDegrees.Any(t => eqCmp.Equals(t, degree));
    }

    /// <summary>
    /// Angle brackets set shapes apart from scales, which ScaleBase prints in braces.
    /// </summary>
    public override string ToString()
    => "❬ " + string.Join(" ", IntervalDegrees.Select(t => $"{t}")) + " ❭";
}

public class ScaleShapeComparer<TEdo> : ScaleShapeComparerBase<IScaleShape<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Shared stateless instance used by IScaleShape's CompareTo.
    /// </summary>
    public static readonly ScaleShapeComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}

public class ScaleShapeEqualityComparer<TEdo> : ScaleShapeEqualityComparerBase<IScaleShape<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ScaleShapeEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
}

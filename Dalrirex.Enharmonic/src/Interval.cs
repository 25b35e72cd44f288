/*
 * Intervals in an equal division of the octave are signed step counts, and this interface builds
 * group arithmetic, comparison and octave-aware stepping on EnharmonicValue. An interval is also
 * an interval class, so it can stand as its own class. GetNext and GetPrevious reuse the
 * class-level search and then restore an octave. A static helper builds intervals and picks the
 * largest or smallest through the shared comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Common;
using Dalrirex.Continuous;

namespace Dalrirex.Enharmonic;

public interface IInterval<TEdo> :
    Continuous.IInterval, 
    IIntervalClass<TEdo>,
    ICanonicallyConformableIntervalGroup<IInterval<TEdo>, IIntervalClass<TEdo>>,
    ICanonicallyConformableIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
    IGetEnharmonicValue,
    IGetRange
    where TEdo : IEdo<TEdo> 
{

    /// <summary>
    /// The identity for Add is the zero-step interval in any tuning system.
    /// </summary>
    bool IHasIdentityElement.IsIdentity => EnharmonicValue == 0;

    IInterval<TEdo> IIntervalGroup<IInterval<TEdo>>.Add(IInterval<TEdo> other) => Enharmonic.Interval.New<TEdo>(EnharmonicValue + other.EnharmonicValue);
    IInterval<TEdo> IIntervalGroup<IInterval<TEdo>>.Reverse() => Reverse();
    public IInterval<TEdo> Reverse() => Enharmonic.Interval.New<TEdo>(-EnharmonicValue);
    IInterval<TEdo> ITransposable<IInterval<TEdo>, IInterval<TEdo>>.Transpose(IInterval<TEdo> interval) => Add(interval);

    IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetUnison() => Enharmonic.Interval.Unison<TEdo>();
    /// <summary>
    /// The result is other minus this: from 4 steps to 11 steps gives 7, and GetIntervalFrom gives
    /// -7.
    /// </summary>
    IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetIntervalTo(IInterval<TEdo> other) => Reverse().Add(other);
    IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetIntervalFrom(IInterval<TEdo> other) => Add(other.Reverse());

    /// <summary>
    /// No new object is made: the interval itself is returned, typed as its class.
    /// </summary>
    IIntervalClass<TEdo> IAbstractlyConformable<IInterval<TEdo>, IIntervalClass<TEdo>>.Conform() => this;

    public IInterval<TEdo> GetNext(params IIntervalClass<TEdo>[] intervalClasses) => GetNext(intervalClasses.AsEnumerable());
    /// <summary>
    /// The class search ignores octaves, and its result goes into this interval's octave, the
    /// quotient of EnharmonicValue by the octave division; 19 steps in 12-EDO gives octave 1.
    /// </summary>
    public IInterval<TEdo> GetNext(IEnumerable<IIntervalClass<TEdo>> intervalClasses) {
        var toReturn = ((IIntervalClass<TEdo>)this)
            .GetNext(intervalClasses)
            .SetRange(EnharmonicValue.Quotient(((IGetTuningSystem<TEdo>)this).TuningSystem.OctaveDivision));
        // A candidate that does not compare above this interval is raised one octave, so the
        // result comes after this interval.
        if (toReturn.CompareTo(this) <= 0) {
            toReturn = ((IIntervalClass<TEdo>)toReturn).SetRange(toReturn.Range + 1);
        }
        return toReturn;
    }

    public IInterval<TEdo> GetPrevious(params IIntervalClass<TEdo>[] intervalClasses) => GetPrevious(intervalClasses.AsEnumerable());
    public IInterval<TEdo> GetPrevious(IEnumerable<IIntervalClass<TEdo>> intervalClasses) {
        var toReturn = ((IIntervalClass<TEdo>)this)
            .GetPrevious(intervalClasses)
            .SetRange(EnharmonicValue.Quotient(((IGetTuningSystem<TEdo>)this).TuningSystem.OctaveDivision));
        if (toReturn.CompareTo(this) >= 0) {
            // This mirrors GetNext: a candidate that is not below this interval is lowered one
            // octave.
            toReturn = ((IIntervalClass<TEdo>)toReturn).SetRange(toReturn.Range - 1);
        }
        return toReturn;
    }

    int IComparable<IInterval<TEdo>>.CompareTo(IInterval<TEdo>? other) => IntervalComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IInterval<TEdo>>.Equals(IInterval<TEdo>? other) => IntervalEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public static class Interval {
    public static IInterval<TEdo> New<TEdo>(int value) where TEdo : IEdo<TEdo> => new Interval<TEdo>(value);
    public static IInterval<TEdo> Unison<TEdo>() where TEdo : IEdo<TEdo> => new Interval<TEdo>(0);
    
    /// <summary>
    /// With no comparer given, the shared interval comparer decides the order.
    /// </summary>
    public static IInterval<TEdo> Max<TEdo>(params IInterval<TEdo>[] intervals) where TEdo : IEdo<TEdo>
        => Max(IntervalComparer<TEdo>.Instance, intervals);
    /// <summary>
    /// An empty array throws ArgumentNullException. Otherwise LINQ's Max with the given comparer
    /// picks the result, and Min below works the same way.
    /// </summary>
    public static IInterval<TEdo> Max<TEdo>(IComparer<IInterval<TEdo>> comparer, params IInterval<TEdo>[] intervals) where TEdo : IEdo<TEdo>
        => intervals.Length == 0 ? throw new ArgumentNullException() : intervals.Max(comparer)!;
    public static IInterval<TEdo> Min<TEdo>(params IInterval<TEdo>[] intevals) where TEdo : IEdo<TEdo>
        => Min(IntervalComparer<TEdo>.Instance, intevals);
    public static IInterval<TEdo> Min<TEdo>(IComparer<IInterval<TEdo>> comparer, params IInterval<TEdo>[] intervals) where TEdo : IEdo<TEdo>
        => intervals.Length == 0 ? throw new ArgumentNullException() : intervals.Min(comparer)!;
}

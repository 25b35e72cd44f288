/*
 * Interval classes wrap their degree change around a cycle of seven. Group operations build new
 * IntervalClass values, and SetRange adds whole sevens to recover a concrete Interval. GetNext and
 * GetPrevious search a set of candidate classes for the nearest one above or below this class,
 * wrapping around the cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

public interface IIntervalClass :
    IAbstractlyConformedIntervalGroup<IInterval, IIntervalClass>,
    IAbstractlyConformedIntervalGSpace<IInterval, IInterval, IIntervalClass, IIntervalClass>
{
    int ConformedDegreeChange { get; }

    public bool IsConformedUnison => ConformedDegreeChange == 0;

    bool IHasIdentityElement.IsIdentity => IsConformedUnison;

    // IIntervalGroup Interface Implementation
    IIntervalClass IIntervalGroup<IIntervalClass>.Add(IIntervalClass other) => Op.Sum(this, other);
    IIntervalClass IIntervalGroup<IIntervalClass>.Reverse() => new IntervalClass(-ConformedDegreeChange);

    // ITransposable Interface Implementation
    IIntervalClass ITransposable<IIntervalClass, IIntervalClass>.Transpose(IIntervalClass interval) => this.Add(interval);

    // IIntervalGSpace Interface Implementation
    IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetUnison() => IntervalClass.Unison;
    /// <summary>
    /// Measures from this class to the other one: from 2 to 5 gives 5 + (-2) = 3.
    /// </summary>
    IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetIntervalTo(IIntervalClass other) => other.Add(this.Reverse());
    IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetIntervalFrom(IIntervalClass other) => this.Add(other.Reverse());
    
    // IConformed Interface Implementation
    IInterval IAbstractlyConformed<IInterval, IIntervalClass>.SetRange(int range) => new Interval(this.ConformedDegreeChange + range * 7);

    public IIntervalClass GetNext(params IIntervalClass[] intervalClasses) =>
        GetNext(intervalClasses.AsEnumerable());

    public IIntervalClass GetNext(IEnumerable<IIntervalClass> intervalClasses) {
        // An empty candidate list throws instead of returning a value.
        if (intervalClasses.Count() == 0) {
            throw new ArgumentException("Interval class list can't be empty.");
        }
        var thisDegChange = ConformedDegreeChange;
        // Distance counts up from one step above this class, so the nearest class strictly above
        // wins, and an equal class, scoring 6, wins only when no other candidate is offered. For
        // this = 2 and candidates {0, 4}: (0-3) mod 7 = 4 and (4-3) mod 7 = 1, so 4 is returned.
        return intervalClasses
            .ArgMin(i => (i.ConformedDegreeChange - thisDegChange - 1).Modulo(7));
    }

    public IIntervalClass GetPrevious(params IIntervalClass[] intervalClasses) =>
        this.GetPrevious(intervalClasses.AsEnumerable());

    public IIntervalClass GetPrevious(IEnumerable<IIntervalClass> intervalClasses) {
        if (intervalClasses.Count() == 0) {
            throw new ArgumentException("Interval class list can't be empty.");
        }
        var thisDegChange = this.ConformedDegreeChange;
        // The largest upward distance is the nearest class below, and an equal class scores 0, so
        // it loses to any other. For this = 2 and {0, 4} the scores are 5 and 2, so 0 is returned.
        return intervalClasses
            .ArgMax(i => (i.ConformedDegreeChange - thisDegChange).Modulo(7));
    }

    // IComparable Interface Implementation
    int IComparable<IIntervalClass>.CompareTo(IIntervalClass other) => 
        IntervalClassComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IIntervalClass>.Equals(IIntervalClass? other) =>
        IntervalClassEqualityComparer.Instance.Equals(this, other);
}

public class IntervalClassFormatter : IFormatter<IntervalClass> {
    /// <summary>
    /// Adds one to give an ordinal label: class 0 prints 1 and class 4 prints 5.
    /// </summary>
    public string Format(IntervalClass value) => (value.ConformedDegreeChange + 1).ToString();
}

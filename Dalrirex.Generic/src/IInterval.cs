using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

/// <summary>
/// An interval counted in scale steps, signed by direction; it is also its own interval class,
/// whose conformed value comes from the implementing type.
/// </summary>
public interface IInterval : IIntervalClass, IAbstractlyConformableIntervalGroup<IInterval, IIntervalClass>,
    IAbstractlyConformableIntervalGSpace<IInterval, IInterval, IIntervalClass, IIntervalClass>, IHasDirection
{
    int DegreeChange { get; }
    /// <summary>
    /// Octave-independent step within 0..6, non-negative even for descending intervals:
    /// DegreeChange -3 gives Range 4.
    /// </summary>
    public int Range => IntExtensions.Modulo(DegreeChange, 7);

    bool IHasDirection.IsAscending => DegreeChange > 0;
    bool IHasDirection.IsDescending => DegreeChange < 0;
    bool IHasIdentityElement.IsIdentity => DegreeChange == 0;

    IInterval IIntervalGroup<IInterval>.Add(IInterval other) => Op.Sum(this, other);
    IInterval IIntervalGroup<IInterval>.Reverse() => Reverse();
    public IInterval Reverse() => new Interval(-DegreeChange);
    public IInterval AddOctave(int octave) => new Interval(DegreeChange + octave * 7);

    // ITransposable Interface Implementation
    IInterval ITransposable<IInterval, IInterval>.Transpose(IInterval interval) => this.Add(interval);

    // IIntervalGSpace Interface Implementation
    IInterval IIntervalGSpace<IInterval, IInterval>.GetUnison() => Interval.Unison;
    /// <summary>
    /// Computed as other minus this, so a unison from 2 to 5 gives 3 and from 5 to 2 gives -3.
    /// </summary>
    IInterval IIntervalGSpace<IInterval, IInterval>.GetIntervalTo(IInterval other) => other.Add(Reverse());
    IInterval IIntervalGSpace<IInterval, IInterval>.GetIntervalFrom(IInterval other) => this.Add(other.Reverse());

    // IConformable Interface Implementation
    IIntervalClass IAbstractlyConformable<IInterval, IIntervalClass>.Conform() => new IntervalClass(DegreeChange);

    /// <summary>
    /// Returns the first interval strictly above this one whose class is in the list; an empty list
    /// throws from the class-level search.
    /// </summary>
    public IInterval GetNext(params IIntervalClass[] intervalClasses) =>
        GetNext(intervalClasses.AsEnumerable());

    public IInterval GetNext(IEnumerable<IIntervalClass> intervalClasses) {
        // Will find the next interval with the given interval class.
        // It can't exceed the octave reach of this interval, so long as interval
        // classes are closed under modular arithmetic.
        var interval = ((IIntervalClass)this).GetNext(intervalClasses)
            .SetRange(DegreeChange.Quotient(7));
        // If it is not after the current interval, move by octave. It we do
        // that, always the whole range can be covered, because of the modular arithmetic.

        if (interval.CompareTo(this) <= 0) {
            // The candidate was placed in this interval's own octave and may lie at or below it;
            // one octave up always passes it, because the class search stays within seven steps.
            interval = interval.AddOctave(1);
        }
        return interval;
    }

    public IInterval GetPrevious(params IIntervalClass[] intervalClasses) =>
        GetPrevious(intervalClasses.AsEnumerable());

    /// <summary>
    /// Mirror of GetNext: returns the nearest interval strictly below this one whose class is in
    /// the list.
    /// </summary>
    public IInterval GetPrevious(IEnumerable<IIntervalClass> intervalClasses) {
        var interval = ((IIntervalClass)this).GetPrevious(intervalClasses)
            .SetRange(DegreeChange.Quotient(7));
        if (interval.CompareTo(this) >= 0) {
            // A candidate at or above this interval is moved down one octave so the result is
            // strictly lower.
            interval = interval.AddOctave(-1);
        }
        return interval;
    }

    // IComparable Interface Implementation
    int IComparable<IInterval>.CompareTo(IInterval other) => IntervalComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IInterval>.Equals(IInterval? other) =>
        IntervalEqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Prints step counts 1-based with an arrow for direction: DegreeChange -2 gives "3↓", and a unison
/// gives "1" with no arrow.
/// </summary>
public class IntervalFormatter : IFormatter<IInterval> {
    public string Format(IInterval interval) {
        var number = Math.Abs(interval.DegreeChange) + 1; // +1 because of the 0-based index
        var dirSufix = interval.IsAscending ? "↑" : interval.IsDescending ? "↓" : string.Empty;
        return $"{number}{dirSufix}";
    }
}

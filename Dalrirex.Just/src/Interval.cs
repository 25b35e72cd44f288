/*
 * A just interval held as a positive frequency ratio, where stacking intervals multiplies ratios
 * and inverting one takes the reciprocal. Add, Reverse and the operators all return new values
 * through the constructor, so each result passes the same positivity check. Conform folds the
 * ratio into an IntervalClass, by default within the octave.
 */
using System;
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Just;

[DebuggerDisplay("{Format()}")]
public struct Interval
    : IConformableIntervalGroup<Interval, IntervalClass>, ICanonicallyConformable<Interval, IntervalClass>, IGetContinuousValue, IGetJustRatio
{
    public static readonly Interval Unison = new(1);

    public Fraction JustRatio { get; } = 1;
    public bool IsAscending => JustRatio > 1;
    public bool IsDescending => JustRatio < 1;

    public double ContinuousValue => JustRatio;
    public double RoundedValue => ContinuousValue.Round();

    bool IHasIdentityElement.IsIdentity => JustRatio.Equals(1);

    public Interval(Fraction justRatio)
    {
        // Zero and negative ratios are rejected, so every Interval built here has a positive ratio
        // that Reverse can invert.
        if (justRatio <= 0)
            throw new ArgumentOutOfRangeException($"Interval ratio must be > 0 but was [{justRatio}]");

        JustRatio = justRatio;
    }

    public Interval GetUnison() => Unison;

    /// <summary>
    /// Intervals combine by multiplying ratios: a fifth 3/2 plus a fourth 4/3 gives 2, the octave.
    /// </summary>
    public Interval Add(Interval other) => new(JustRatio * other.JustRatio);

    public Interval Reverse() => new(1 / this.JustRatio);

    public static Interval operator -(Interval interval) => interval.Reverse();

    public static Interval operator +(Interval left, Interval right) => left.Add(right);

    /// <summary>
    /// Subtraction adds the reciprocal: 3/2 - 5/4 = 3/2 × 4/5 = 6/5.
    /// </summary>
    public static Interval operator -(Interval left, Interval right) => left.Add(right.Reverse());

    public IntervalClass Conform(Fraction equivalenceRatio) => new(equivalenceRatio, JustRatio);

    /// <summary>
    /// The canonical equivalence is the octave, the default of IntervalClass.
    /// </summary>
    public IntervalClass Conform() => Conform(Just.Octave.JustRatio);

    #region Comparison

    /// <summary>
    /// Ordering follows the ratio alone, so descending intervals sort below Unison.
    /// </summary>
    public int CompareTo(Interval other) => JustRatio.CompareTo(other.JustRatio);

    public static bool operator <(Interval left, Interval right) => left.CompareTo(right) < 0;
    public static bool operator <=(Interval left, Interval right) => left.CompareTo(right) <= 0;
    public static bool operator >(Interval left, Interval right) => left.CompareTo(right) > 0;
    public static bool operator >=(Interval left, Interval right) => left.CompareTo(right) >= 0;

    #endregion

    #region ITransposable

    public Interval Transpose(Interval interval) => this + interval;

    /// <summary>
    /// Distance from this to other: from 5/4 to 3/2 is 6/5; GetIntervalFrom with the same argument
    /// gives the reverse, 5/6.
    /// </summary>
    public Interval GetIntervalTo(Interval other) => other - this;

    public Interval GetIntervalFrom(Interval other) => this - other;

    #endregion

    #region equality

    public bool Equals(Interval other) => JustRatio.Equals(other.JustRatio);

    public override bool Equals(object? obj)
    {
        if (obj is Interval interval)
        {
            return Equals(interval);
        }

        return false;
    }

    /// <summary>
    /// The hash uses only the ratio, matching Equals.
    /// </summary>
    public override int GetHashCode() => JustRatio.GetHashCode();

    #endregion

    public override string ToString() => JustRatio.ToString();
    public string Format() => ToString();
}

/*
 * A just interval folded by an equivalence ratio, which the property initializer sets to 2. The
 * constructor passes every ratio through Just.Conform, and Add, Reverse and the operators all
 * build their results through that constructor, so they come out folded too. Values combine only
 * under the same equivalence ratio: Add and CompareTo throw otherwise, and Equals and the hash
 * include it. SetRange turns a class back into a plain Interval.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Just;

using System.Diagnostics;
using Dalrirex.Continuous;

[DebuggerDisplay("{Format()}")]
public struct IntervalClass
    : IConformedIntervalGroup<Interval, IntervalClass>, IGetContinuousValue, ISetJustRatio<IntervalClass>
{
    public Fraction EquivalenceRatio { get; } = 2;

    public Fraction JustRatio { get; } = 1;

    public IntervalClass SetJustRatio(Fraction value) => new(EquivalenceRatio, value);

    public double ContinuousValue => JustRatio;
    public double RoundedValue => ContinuousValue.Round();

    bool IHasIdentityElement.IsIdentity => JustRatio.Equals(1);

    public IntervalClass(Fraction equivalenceRatio, Fraction justRatio)
    {
        // The equivalence ratio must be positive; it is the base that Just.Conform raises to a
        // power.
        if (equivalenceRatio <= 0)
            throw new ArgumentOutOfRangeException($"Just interval ratio must be > 0 but was [{equivalenceRatio}]");

        EquivalenceRatio = equivalenceRatio;
        JustRatio = Just.Conform(equivalenceRatio, justRatio);
    }

    public static IntervalClass Unison(Fraction equivalenceRatio) => new(equivalenceRatio, 1);

    IntervalClass IIntervalGSpace<IntervalClass, IntervalClass>.GetUnison()
        => IntervalClass.Unison(EquivalenceRatio);

    public IntervalClass Add(IntervalClass other)
    {
        ValidateEquivalenceRatio(other);

        return new IntervalClass(EquivalenceRatio, JustRatio * other.JustRatio);
    }

    /// <summary>
    /// The reciprocal goes back through the constructor, so it is folded like any other ratio.
    /// </summary>
    public IntervalClass Reverse() => new(EquivalenceRatio, 1 / JustRatio);

    public static IntervalClass operator -(IntervalClass intervalClass) => intervalClass.Reverse();

    public static IntervalClass operator +(IntervalClass fst, IntervalClass snd) => fst.Add(snd);

    public static IntervalClass operator -(IntervalClass fst, IntervalClass snd) => fst.Add(-snd);

    #region ITransposeable

    public IntervalClass Transpose(IntervalClass interval) => this + interval;

    public IntervalClass GetIntervalTo(IntervalClass other) => other - this;

    public IntervalClass GetIntervalFrom(IntervalClass other) => this - other;

    #endregion

    #region abstraction

    /// <summary>
    /// Multiplies the folded ratio by whole equivalence steps: with ratio 2, class 3/2 and times 1
    /// gives 3, and times -1 gives 3/4.
    /// </summary>
    public Interval SetRange(int times = 0) => new(JustRatio * EquivalenceRatio.Pow(times));

    #endregion

    #region comparison

    /// <summary>
    /// Ratios are compared only under one equivalence ratio; a mismatch throws, as in Add.
    /// </summary>
    public int CompareTo(IntervalClass other)
    {
        ValidateEquivalenceRatio(other);
        return JustRatio.CompareTo(other.JustRatio);
    }
    #endregion

    #region equality

    public bool Equals(IntervalClass other)
        => EquivalenceRatio.Equals(other.EquivalenceRatio) && JustRatio.Equals(other.JustRatio);

    public override bool Equals(object? obj)
    {
        if (obj is IntervalClass intervalClass)
        {
            return Equals(intervalClass);
        }

        return false;
    }

    public override int GetHashCode() => HashCode.Combine(EquivalenceRatio, JustRatio);

    #endregion

    public override string ToString() => Format();
    public string Format() => $"{JustRatio} [{EquivalenceRatio}]";

    /// <summary>
    /// Takes the interface so any value exposing an equivalence ratio can be checked; the match
    /// uses Fraction.Equals.
    /// </summary>
    private void ValidateEquivalenceRatio(IGetEquivalenceRatio other)
    {
        if (!other.EquivalenceRatio.Equals(EquivalenceRatio))
            throw new Exception("Can't mix up interval classes defined using different equivalence ratio.");
    }

    /// <summary>
    /// Converts to the Continuous counterpart, carrying both ratios.
    /// </summary>
    public IIntervalClass ToContinuous() => new Continuous.IntervalClass(EquivalenceRatio, JustRatio);
}

/*
 * Models an interval reduced by an equivalence ratio. The struct stores the ratio and the
 * conformed value, and the IIntervalClass default members supply the group operations on conformed
 * values. Adding, reversing and measuring build new instances through the constructor, so every
 * result is conformed again. SetRange lifts a class back to a concrete Interval a chosen number of
 * equivalence spans away.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;
using System.Diagnostics;

namespace Dalrirex.Continuous;

public interface IIntervalClass : IConformedIntervalGroup<IInterval, IIntervalClass>, IAbstractlyConformedIntervalGroup<IInterval, IIntervalClass>, IGetConformedContinuousValue
{
	/// <summary>
	/// Identity is judged on the rounded conformed value, so a class whose value rounds to one
	/// counts as unison.
	/// </summary>
	bool IsConformedUnison => this.ConformedRoundedValue == 1;
    bool IHasIdentityElement.IsIdentity => IsConformedUnison;
    IIntervalClass ITransposable<IIntervalClass, IIntervalClass>.Transpose(IIntervalClass interval) => Add(interval);
	IIntervalClass IIntervalGroup<IIntervalClass>.Add(IIntervalClass other)
	{
		// Runs before multiplying, so a product is formed only from classes reduced under the same
		// ratio.
		Op.ValidateEquivalenceRatio(this, other);
		return new IntervalClass(this.EquivalenceRatio, this.ConformedContinuousValue * other.ConformedContinuousValue);
	}

	/// <summary>
	/// The reciprocal passes through the constructor, so the reversed class is conformed like any
	/// other.
	/// </summary>
	IIntervalClass IIntervalGroup<IIntervalClass>.Reverse() => new IntervalClass(this.EquivalenceRatio, 1 / this.ConformedContinuousValue);
	IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetUnison() => IntervalClass.Unison(this.EquivalenceRatio);
	/// <summary>
	/// Reverse then add gives other/this on conformed values, and GetIntervalFrom gives this/other.
	/// </summary>
	IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetIntervalTo(IIntervalClass other) => Reverse().Add(other);
	IIntervalClass IIntervalGSpace<IIntervalClass, IIntervalClass>.GetIntervalFrom(IIntervalClass other) => Add(other.Reverse());
	/// <summary>
	/// The times argument chooses which equivalence span the concrete Interval lands in, which is
	/// how Approximate places a matched class near its target.
	/// </summary>
	IInterval IAbstractlyConformed<IInterval, IIntervalClass>.SetRange(int times) => Interval.New(this.ConformedContinuousValue * Op.FromJust(this.EquivalenceRatio, times));
	int IComparable<IIntervalClass>.CompareTo(IIntervalClass other) => IntervalClassComparer.Instance.Compare(this, other);
	bool IEquatable<IIntervalClass>.Equals(IIntervalClass other) => IntervalClassEqualityComparer.Instance.Equals(this, other);
}

[DebuggerDisplay("{ToString()}")]
public readonly struct IntervalClass : IIntervalClass
{
	public Fraction EquivalenceRatio { get; }
	public double ConformedContinuousValue { get; }

	public IntervalClass(Fraction equivalenceRatio, double valueChange)
    {
		// Only the ratio is guarded here, and the value goes directly to Op.Conform.
		if (equivalenceRatio <= 0)
        {
			throw new ArgumentOutOfRangeException($"Just interval ratio must be > 0 but was [{equivalenceRatio}]");
		}
		this.EquivalenceRatio = equivalenceRatio;
        this.ConformedContinuousValue = Op.Conform(equivalenceRatio, valueChange);
	}

	public static IIntervalClass New(Fraction equivalenceRatio, double continuousValue) => new IntervalClass(equivalenceRatio, continuousValue);
	public static IIntervalClass Unison(Fraction equivalenceRatio) => IntervalClass.New(equivalenceRatio, 1);
	/// <summary>
	/// The cast reaches the default interface property, and the ratio is appended so that classes
	/// under different ratios can be told apart.
	/// </summary>
	public override string ToString() => $"{((IGetConformedContinuousValue) this).ConformedRoundedValue.ToString()} [{this.EquivalenceRatio}]";
}

/*
 * Models a continuous interval as a positive frequency ratio, where adding intervals multiplies
 * their ratios and reversing takes the reciprocal. The IInterval default members supply the group
 * operations, the just-ratio helpers and conformance to an interval class, while the Interval
 * struct only validates and stores the ratio.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;
using System.Diagnostics;

namespace Dalrirex.Continuous;

public interface IInterval : IConformableIntervalGroup<IInterval, IIntervalClass>, ISetJust<IInterval>, IGetContinuousValue
{

	/// <summary>
	/// Direction follows the ratio: above 1 ascends, below 1 descends, and exactly 1 is neither.
	/// </summary>
	bool IHasDirection.IsAscending => this.ContinuousValue > 1;
	bool IHasDirection.IsDescending => this.ContinuousValue < 1;
	int    ISetJust<IInterval>.ContainedJust(Fraction justRatio) => Op.Contained((double) justRatio, ContinuousValue);
	IInterval ISetJust<IInterval>.AddJust(Fraction justRatio, int times) => Interval.New(this.ContinuousValue * Op.FromJust(justRatio, times));
	IInterval ISetJust<IInterval>.SetJust(Fraction justRatio, int times) => Interval.New(Op.SetJust(justRatio, this.ContinuousValue, times));
    IInterval ITransposable<IInterval, IInterval>.Transpose(IInterval interval) => Add(interval);
	IInterval IIntervalGroup<IInterval>.Add(IInterval other) => Interval.New(this.ContinuousValue * other.ContinuousValue);
	IInterval IIntervalGroup<IInterval>.Reverse() => Interval.New(1 / this.ContinuousValue);
	IInterval IIntervalGSpace<IInterval, IInterval>.GetUnison() => Interval.Unison;
	/// <summary>
	/// Reverse then add gives the ratio other/this; for example, from 1.5 to 2 gives 2/1.5 ≈ 1.333,
	/// and GetIntervalFrom below gives this/other.
	/// </summary>
	IInterval IIntervalGSpace<IInterval, IInterval>.GetIntervalTo(IInterval other) => Reverse().Add(other);
	IInterval IIntervalGSpace<IInterval, IInterval>.GetIntervalFrom(IInterval other) => Add(other.Reverse());
	IIntervalClass IConformable<IInterval, IIntervalClass>.Conform(Fraction equivalenceRatio) => new IntervalClass(equivalenceRatio, this.ContinuousValue);
	int IComparable<IInterval>.CompareTo(IInterval other) => IntervalComparer.Instance.Compare(this, other);
	bool IEquatable<IInterval>.Equals(IInterval other) => IntervalEqualityComparer.Instance.Equals(this, other);
}

[DebuggerDisplay("{ToString()}")]
public readonly struct Interval : IInterval
{
    public static readonly IInterval Unison = Interval.New(1);

    public double ContinuousValue { get; }
    /// <summary>
    /// Exact floating-point equality with 1, unlike IIntervalClass, which tests the rounded
    /// conformed value.
    /// </summary>
    public bool IsIdentity => ContinuousValue == 1;

    private Interval(double continuousValue)
    {
        // Zero or negative ratios are rejected, which keeps Reverse's reciprocal and the products
        // above defined and positive.
        if (continuousValue <= 0)
        {
            throw new ArgumentOutOfRangeException($"Continuous interval ratio must be > 0 but was [{continuousValue}]");
        }

        ContinuousValue = continuousValue;
    }

    public static IInterval New(double continuousValue) => new Interval(continuousValue);
	/// <summary>
	/// The cast is needed to reach RoundedValue, which is a default interface member and not a
	/// struct member.
	/// </summary>
	public override string ToString() => ((IGetContinuousValue) this).RoundedValue.ToString();
}

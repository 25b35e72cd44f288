/*
 * Models a pitch reduced by an equivalence ratio, as the class counterpart of Pitch. The struct
 * validates the ratio and stores the conformed value. The IPitchClass default members compute
 * intervals as quotients and transpositions as products of conformed values, and SetRange restores
 * a concrete Pitch in a chosen equivalence span.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;
using System.Diagnostics;

namespace Dalrirex.Continuous;

public interface IPitchClass : IConformedPitchSpace<IPitch, IInterval, IPitchClass, IIntervalClass>, IAbstractlyConformedPitchSpace<IPitch, IInterval, IPitchClass, IIntervalClass>, IGetConformedContinuousValue
{
	/// <summary>
	/// The times argument selects the equivalence span of the resulting Pitch, using the same
	/// scheme as IIntervalClass.SetRange.
	/// </summary>
	IPitch IAbstractlyConformed<IPitch, IPitchClass>.SetRange(int times) => new Pitch(this.ConformedContinuousValue * Op.FromJust(this.EquivalenceRatio, times));
	IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetUnison() => IntervalClass.Unison(this.EquivalenceRatio);
	/// <summary>
	/// Ratios are checked before dividing; GetIntervalTo gives other/this and GetIntervalFrom gives
	/// this/other, and the constructor conforms the quotient again.
	/// </summary>
	IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetIntervalTo(IPitchClass other) { Op.ValidateEquivalenceRatio(this, other); return new IntervalClass(this.EquivalenceRatio, other.ConformedContinuousValue / this.ConformedContinuousValue); }
	IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetIntervalFrom(IPitchClass other) { Op.ValidateEquivalenceRatio(this, other); return new IntervalClass(this.EquivalenceRatio, this.ConformedContinuousValue / other.ConformedContinuousValue); }
	/// <summary>
	/// The product of the two conformed values is passed back through the constructor, so a
	/// transposition that leaves the span is brought back into it.
	/// </summary>
	IPitchClass ITransposable<IIntervalClass, IPitchClass>.Transpose(IIntervalClass interval) { Op.ValidateEquivalenceRatio(this, interval); return new PitchClass(this.EquivalenceRatio, this.ConformedContinuousValue * interval.ConformedContinuousValue); }
	int IComparable<IPitchClass>.CompareTo(IPitchClass other) => PitchClassComparer.Instance.Compare(this, other);
	bool IEquatable<IPitchClass>.Equals(IPitchClass other) => PitchClassEqualityComparer.Instance.Equals(this, other);
}

[DebuggerDisplay("{ToString()}")]
public readonly struct PitchClass : IPitchClass
{
    public Fraction EquivalenceRatio { get; }
	public double ConformedContinuousValue { get; }

    public PitchClass(Fraction equivalenceRatio, double continuousValue)
    {
        // Only the ratio is guarded, and the value is passed to Op.Conform as given.
        if (equivalenceRatio <= 0)
        {
            throw new ArgumentOutOfRangeException($"Just interval ratio must be > 0 but was [{equivalenceRatio}]");
        }

        this.EquivalenceRatio = equivalenceRatio;
        this.ConformedContinuousValue = Op.Conform(equivalenceRatio, continuousValue);
	}

    public static IPitchClass New(Fraction equivalenceRatio, double continuousValue) => new PitchClass(equivalenceRatio, continuousValue);

    /// <summary>
    /// The cast is needed to reach ConformedRoundedValue, a default interface member; unlike
    /// IntervalClass, the ratio is not shown.
    /// </summary>
    public override string ToString() => ((IGetConformedContinuousValue) this).ConformedRoundedValue.ToString();
}

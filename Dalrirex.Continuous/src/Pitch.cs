/*
 * Models a pitch as a positive continuous frequency value, with C0 at 1. The IPitch default
 * members transpose by multiplying by an interval, measure intervals as quotients of two pitches
 * and reduce a pitch to a PitchClass under a given equivalence ratio. The Pitch struct validates
 * and stores the value and adds rounding, Max and Min.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;
using System.Diagnostics;

namespace Dalrirex.Continuous;

public interface IPitch : IConformablePitchSpace<IPitch, IInterval, IPitchClass, IIntervalClass>, ISetJust<IPitch>, IGetContinuousValue
{
    int ISetJust<IPitch>.ContainedJust(Fraction justRatio)  => Op.Contained((double)justRatio, ContinuousValue);
    IPitch ISetJust<IPitch>.AddJust(Fraction justRatio, int times) => new Pitch(this.ContinuousValue * Op.FromJust(justRatio, times));
	IPitch ISetJust<IPitch>.SetJust(Fraction justRatio, int times) => new Pitch(Op.SetJust(justRatio, this.ContinuousValue, times));
	IPitch ITransposable<IInterval, IPitch>.Transpose(IInterval interval) => new Pitch(this.ContinuousValue * interval.ContinuousValue);
	IInterval IIntervalGSpace<IPitch, IInterval>.GetUnison() => Interval.Unison;
	/// <summary>
	/// For example, from 2 to 3 gives Interval 1.5, and GetIntervalFrom swaps the quotient to give
	/// 2/3.
	/// </summary>
	IInterval IIntervalGSpace<IPitch, IInterval>.GetIntervalTo(IPitch other) => Interval.New(other.ContinuousValue / this.ContinuousValue);
	IInterval IIntervalGSpace<IPitch, IInterval>.GetIntervalFrom(IPitch other) => Interval.New(this.ContinuousValue / other.ContinuousValue);
	IPitchClass IConformable<IPitch, IPitchClass>.Conform(Fraction equivalenceRatio) => new PitchClass(equivalenceRatio, ContinuousValue);
	int IComparable<IPitch>.CompareTo(IPitch other) => PitchComparer.Instance.Compare(this, other);
	bool IEquatable<IPitch>.Equals(IPitch other) => PitchEqualityComparer.Instance.Equals(this, other);
}

[DebuggerDisplay("{ToString()}")]
public readonly struct Pitch : IPitch
{
    public static readonly IPitch C0 = Pitch.New(1);

    public double ContinuousValue { get; }
	/// <summary>
	/// The rounded form is used only for display through ToString, and arithmetic always uses
	/// ContinuousValue.
	/// </summary>
	public double RoundedValue => Op.Round(ContinuousValue);

	public Pitch(double continuousValue)
    {
        if (continuousValue <= 0)
        {
            throw new ArgumentOutOfRangeException($"Interval ratio must be > 0 but was [{continuousValue}]");
        }

        ContinuousValue = continuousValue;
    }

    public static IPitch New(double continuousValue) => new Pitch(continuousValue);
    /// <summary>
    /// Without the check, LINQ's Max over an empty array of an interface type would return null
    /// instead of failing; the ordering comes from the IComparable&lt;IPitch&gt; member, which
    /// forwards to PitchComparer.
    /// </summary>
    public static IPitch Max(params IPitch[] pitches)
    {
        if (pitches.Length == 0)
        {
            throw new ArgumentNullException();
        }

        return pitches.Max();
    }
    /// <summary>
    /// Same guard as Max, for the same reason.
    /// </summary>
    public static IPitch Min(params IPitch[] pitches)
    {
        if (pitches.Length == 0)
        {
            throw new ArgumentNullException();
        }

        return pitches.Min();
    }

    public override string ToString() => RoundedValue.ToString();
}

using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Core;

public static class Extensions
{
	/// <summary>
	/// Gets the direct interval from <paramref name="fst"/> to <paramref name="snd"/>, shortest possible.
	/// </summary>
	/// <returns>If <paramref name="fst"/> and <paramref name="snd"/> are equal, the interval <see cref="Interval.Unison"/>, otherwise an interval between an octave down and an octave up.</returns>
	public static IInterval GetSmallestIntervalTo(this IIntervalClass fst, IIntervalClass snd)
	{
		// lowerSpan and upperSpan pick which equivalence span snd is placed in before measuring from
		// fst, which is pinned to span 0.
		int lowerSpan, upperSpan;
		// Only a result of exactly 1 counts as fst above snd; any other nonzero result takes the
		// fst-below branch.
		int comparison = fst.CompareTo(snd);
		if (comparison == 0)
			return Interval.Unison;

		// fst above snd: snd in span 0 lies below fst and snd in span 1 lies above it.
		if (comparison == 1)
		{
			lowerSpan = 0;
			upperSpan = 1;
		}
		else
		{
			// fst below snd: snd in span -1 lies below fst and snd in span 0 lies above it.
			lowerSpan = -1;
			upperSpan = 0;
		}

		// The cast lets intervals be measured between concrete pitches; it throws if the span-0
		// pitch is not that type.
		var fstInSpan0 = (IIntervalGSpace<IInterval, IInterval>)fst.SetRange(0);
		var downward = fstInSpan0.GetIntervalTo(snd.SetRange(lowerSpan));
		var upward = fstInSpan0.GetIntervalTo(snd.SetRange(upperSpan));
		// Reversing the downward interval lets both candidates be compared as positive sizes.
		var downwardReversed = downward.Reverse();

		// The smaller of the two sizes wins, and on a tie the upward interval is returned.
		if (upward.CompareTo(downwardReversed) <= 0)
			return upward;

		return downward;
	}

	/// <summary>
	/// Gets the number of cents that correspond to the pitch class.
	/// </summary>
	public static double GetRatioInCents<T>(this T t)
		where T : IGetContinuousValue
		=> Op.RatioToCents(t.ContinuousValue);

	/// <summary>
	/// Gets the pitch class in <paramref name="us"/> that comes next after <paramref name="t"/>.
	/// </summary>
	public static TCls GetNextConformed<T, TCls>(this T t, IEnumerable<TCls> us)
		where T : IGetConformedContinuousValue, IGetEquivalenceRatio
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
		=> GetNext(t.ConformedContinuousValue, t.EquivalenceRatio, us);

	/// <summary>
	/// Gets the pitch class in <paramref name="us"/> that comes right before <paramref name="t"/>.
	/// </summary>
	public static TCls GetPreviousConformed<T, TCls>(this T t, IEnumerable<TCls> us)
		where T : IGetConformedContinuousValue, IGetEquivalenceRatio
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
		=> GetPrevious(t.ConformedContinuousValue, t.EquivalenceRatio, us);

	/// <summary>
	/// Gets the pitch class in <paramref name="us"/> that comes next after <paramref name="t"/>.
	/// </summary>
	public static TCls GetNext<T, TCls>(this T t, IEnumerable<TCls> us)
		where T : IGetContinuousValue, IGetEquivalenceRatio
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
		=> GetNext(t.ContinuousValue, t.EquivalenceRatio, us);

	/// <summary>
	/// Gets the pitch class in <paramref name="us"/> that comes right before <paramref name="t"/>.
	/// </summary>
	public static TCls GetPrevious<T, TCls>(this T t, IEnumerable<TCls> us)
		where T : IGetContinuousValue, IGetEquivalenceRatio
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
		=> GetPrevious(t.ContinuousValue, t.EquivalenceRatio, us);

	/// <summary>
	/// Returns the class with the smallest conformed ratio above the value. classes is enumerated
	/// several times, so it must be re-enumerable.
	/// </summary>
	private static TCls GetNext<TCls>(double continuousValue, Fraction equivalenceRatio, IEnumerable<TCls> classes)
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
	{
		// The empty check runs before ArgMin, which has no element to return for an empty list.
		if (classes.Count() == 0)
			throw new ArgumentException("Pitch class list can't be empty.");

		// Ratios are only comparable when every class shares the same equivalence ratio as the
		// input.
		Op.ValidateEquivalenceRatios(equivalenceRatio, classes);

		return classes.ArgMin(p =>
		{
			double ratio = p.ConformedContinuousValue / continuousValue;
			// A class equal to the value is scored the equivalence ratio, above any conformed ratio,
			// so the input's own class does not win as its own successor.
			return Op.RoundedEquals(ratio, 1)
				? equivalenceRatio
				: Op.Conform(equivalenceRatio, ratio);
		});
	}

	/// <summary>
	/// Returns the class whose conformed ratio to the value is largest, which is the one just below
	/// it within the span.
	/// </summary>
	private static TCls GetPrevious<TCls>(double continuousValue, Fraction equivalenceRatio, IEnumerable<TCls> classes)
		where TCls : IGetConformedContinuousValue, IGetEquivalenceRatio
	{
		// The empty check runs before ArgMax, which has no element to return for an empty list.
		if (classes.Count() == 0)
			throw new ArgumentException("Pitch class list can't be empty.");

		Op.ValidateEquivalenceRatios(equivalenceRatio, classes);

		return classes.ArgMax(i =>
		{
			double ratio = i.ConformedContinuousValue / continuousValue;

			return Op.Conform(equivalenceRatio, ratio);
		});
	}
}

/*
 * Matches a target value against a fixed set of interval classes that share one equivalence ratio.
 * ApproximateClass reduces the target and each candidate under that ratio, measures their distance
 * in cents, keeps those within the threshold and sorts them by difference. Approximate then lifts
 * each match back to a concrete interval near the target. CentesimalApproximation carries the
 * target, the match and its difference, and MapApproximated replaces the match while keeping the
 * other two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Continuous;

public interface IIntervalApproximator<TIntv>
{
    /// <param name="target">Approximation target</param>
    /// <returns>Approximation candidates ordered by differences to the target</returns>
    CentesimalApproximation<TTgt, TIntv>[] Approximate<TTgt>(TTgt target) where TTgt : IGetContinuousValue;
}
public interface IConformableIntervalApproximator<TIntv, TIntvCls> : IIntervalApproximator<TIntv>
{
	CentesimalApproximation<TTgtCls, TIntvCls>[] ApproximateClass<TTgtCls>(TTgtCls target) where TTgtCls : IGetContinuousValue;
}
public class ConformableIntervalApproximator<TIntv, TIntvCls> : IConformableIntervalApproximator<TIntv, TIntvCls>, IGetEquivalenceRatio
    where TIntv    : ICanonicallyConformable<TIntv, TIntvCls>,     IGetContinuousValue
    where TIntvCls :                         IConformed<TIntv, TIntvCls>, IGetContinuousValue
{
	private readonly TIntvCls[] _intervalClasses;
	private readonly double _threshold;
    public Fraction EquivalenceRatio { get; }

    public ConformableIntervalApproximator(IEnumerable<TIntvCls> intervalClasses, double threshold)
	{
		_intervalClasses = intervalClasses.ToArray();
		_threshold = threshold;
		// Derives the one equivalence ratio shared by the classes, and every later reduction and
		// range lift uses it.
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(_intervalClasses);
	}

	public CentesimalApproximation<TTgt, TIntv>[] Approximate<TTgt>(TTgt target) where TTgt : IGetContinuousValue
    {
		// Each matched class is expanded to the concrete interval nearest the target, which may lie
		// in the span next to the target's when the match wraps around; the order by difference is kept.
		return this.ApproximateClass(target).Select(a => a.MapApproximated(cls => cls.SetRange((int)Math.Round(Math.Log(target.ContinuousValue / cls.ContinuousValue, this.EquivalenceRatio))))).ToArray();
	}
    public CentesimalApproximation<TTgtCls, TIntvCls>[] ApproximateClass<TTgtCls>(TTgtCls target) where TTgtCls : IGetContinuousValue
    {
		var container = new List<CentesimalApproximation<TTgtCls, TIntvCls>>();
		// The target is reduced once, outside the loop, and each candidate is compared with this
		// same class.
		var targetClass = new IntervalClass(this.EquivalenceRatio, target.ContinuousValue);

        foreach (var intv in _intervalClasses)
        {
            // Abs makes direction irrelevant, so candidates just above or just below the target
            // rank by distance alone.
            var smallestDifference = Math.Abs(new IntervalClass(this.EquivalenceRatio, intv.ContinuousValue).GetSmallestIntervalTo(targetClass).GetRatioInCents());
			// The threshold is inclusive, and if no candidate passes, an empty array is returned
			// instead of an error.
			if (smallestDifference <= _threshold)
			{
				container.Add(new(target, intv, smallestDifference));
			}
		}

        // OrderBy is stable, so candidates with equal differences keep their input order.
        return container.OrderBy(a => a.DifferenceInCents).ToArray();
	}
}

public class CentesimalApproximation<TTarget, TApprox>
{
	public TTarget Target { get; }
	public TApprox Approximated { get; }
    public double DifferenceInCents { get; }

    public CentesimalApproximation(TTarget target, TApprox approximates, double differenceInCents)
    {
        this.Target = target;
		this.Approximated = approximates;
		this.DifferenceInCents = differenceInCents;
	}

    /// <summary>
    /// The target and difference are carried over unchanged, so after mapping the difference still
    /// describes the class-level match.
    /// </summary>
    public CentesimalApproximation<TTarget, UApprox> MapApproximated<UApprox>(Func<TApprox, UApprox> map) =>
		new CentesimalApproximation<TTarget, UApprox>(this.Target, map(this.Approximated), this.DifferenceInCents);
}

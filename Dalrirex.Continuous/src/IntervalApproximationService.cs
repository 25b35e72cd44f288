/*
 * Builds a ConformableIntervalApproximator from candidate interval classes and a cents threshold,
 * and callers supply both type arguments.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalApproximationService
{
	public ConformableIntervalApproximator<TIntv, TIntvCls> GetConformableApproximator<TIntv, TIntvCls>(IEnumerable<TIntvCls> intervals, double threshold)
        where TIntv    : ICanonicallyConformable<TIntv, TIntvCls>,        IGetContinuousValue
		where TIntvCls :                         IConformed<TIntv, TIntvCls>, IGetContinuousValue
	{
		return new(intervals, threshold);
	}
}

/*
 * Turns a continuous interval into a TEdo interval with Op.Contained over the tuning's step ratio,
 * after padding the value by Op.EPSILON against rounding just below a step.
 */
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Core;

public static class EdoExtensions
{
    public static IInterval<TEdo> Floor<TEdo>(this Dalrirex.Continuous.IInterval interval) where TEdo : IEdo<TEdo>
        => Interval.New<TEdo>(Dalrirex.Continuous.Op.Contained(Edo.GetSingleton<TEdo>().StepRatio, interval.ContinuousValue + Dalrirex.Continuous.Op.EPSILON));
}

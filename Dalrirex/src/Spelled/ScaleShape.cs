/*
 * Builds a shape of seven interval classes, IntervalClass.New(i, 0) for i from 0 through 6, kept
 * in that order.
 */
using System;
using System.Linq;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public static class ScaleShape
{
    public static IScaleShape<TEdo> GetMajor<TEdo>() where TEdo : IEdo<TEdo>
    {
        return new ScaleShape<TEdo> {
            IntervalDegrees = Enumerable.Range(0, 7).Select(i => IntervalClass.New<TEdo>(i, 0)).ToArray()
        };
    }
}

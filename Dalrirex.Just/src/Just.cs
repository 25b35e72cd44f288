/*
 * Divides a ratio by whole powers of an equivalence ratio and holds the octave, 2.
 */
using System;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Just;

internal static class Just
{
    internal static Fraction Conform(Fraction eqRatio, Fraction justRatio)
    {
        int contained = Op.Contained(eqRatio, justRatio);
        return justRatio / eqRatio.Pow(contained);
    }

    internal static int Contained(Fraction eqRatio, Fraction justRatio)
        => (int)Math.Floor(Math.Log(justRatio, eqRatio));

    public static Interval Octave = new(2);
}

/*
 * Numeric helpers for continuous ratios: rounding to a fixed number of decimals, converting ratios
 * to cents, folding a value into one span of an equivalence ratio (Conform) or into a chosen span
 * (SetJust), and checks that values share one equivalence ratio. Conform counts whole spans with
 * Contained and divides by FromJust raised to that count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous;

public static class Op {
    public const int DOUBLE_ROUNDING = 10;
    /// <summary>
    /// Equals 1e-10, matching DOUBLE_ROUNDING decimals; it also serves as the tolerance in
    /// RoundedEquals.
    /// </summary>
    public static double EPSILON = Math.Pow(10, -DOUBLE_ROUNDING);
    /// <summary>
    /// The twelve-hundredth root of 2, so RatioToCents(2) is 1200 and RatioToCents(1.5) is about
    /// 702.
    /// </summary>
    public static readonly double CENT_RATIO = Math.Pow(2, 1.0 / 1200);
    
    public static double Round(this double ratio) => Math.Round(ratio, DOUBLE_ROUNDING);
    public static bool RoundedEquals(double fst, int snd) => Math.Abs(fst - snd) < EPSILON;
    public static double RatioToCents(double ratio) => Math.Log(ratio, CENT_RATIO);
    
    /// <summary>
    /// Divides out the whole spans. With ratio 2, value 3 gives Contained 1 and 3 / 2 = 1.5, and
    /// value 0.75 gives Contained -1 and 0.75 / 0.5 = 1.5.
    /// </summary>
    public static double Conform(Fraction justRatio, double continuous) => 
        continuous / FromJust(justRatio, Contained((double)justRatio, continuous));
    /// <summary>
    /// Floor of the log gives how many whole ratios fit, negative for values below 1; EPSILON keeps
    /// an exact power that the log puts just short of a whole number (log3(243) = 4.999...) whole.
    /// The log needs a ratio above 1 and a positive value.
    /// </summary>
    public static int Contained(double justRatio, double continuous) => 
        (int)Math.Floor(Math.Log(continuous, justRatio) + EPSILON);

    public static double FromJust(Fraction justRatio, int times = 1) => Math.Pow((double)justRatio, times);

    /// <summary>
    /// Conforms first, then scales into span number times. With ratio 2, value 3 and times 2, the
    /// result is 1.5 * 4 = 6; the default times 1 gives back 3.
    /// </summary>
    public static double SetJust(Fraction justRatio, double continuous, int times = 1) => 
        Conform(justRatio, continuous) * FromJust(justRatio, times);
    
    public static void ValidateEquivalenceRatios<T>(Fraction equivalenceRatio, IEnumerable<T> enumerable) where T : IGetEquivalenceRatio {
        var dist = enumerable.Select(x => x.EquivalenceRatio).Distinct().ToArray();
        if (dist.Length == 0)
            throw new Exception("List can't be empty.");
        // Throws both when the items disagree among themselves and when they agree on a ratio
        // other than the one given.
        if (dist.Length > 1 || !dist[0].Equals(equivalenceRatio))
            throw new Exception("Can't mix up different equivalence ratios.");
    }
    
    public static Fraction GetAndValidateEquivalenceRatio<T>(IEnumerable<T> enumerable) where T : IGetEquivalenceRatio {
        var dist = enumerable.Select(x => x.EquivalenceRatio).Distinct().ToArray();
        if (dist.Length == 1)
            return dist[0];
        if (dist.Length == 0)
            throw new Exception("List can't be empty.");
        throw new Exception("Can't mix up different equivalence ratios.");
    }
    
    public static void ValidateEquivalenceRatio(IGetEquivalenceRatio fst, IGetEquivalenceRatio snd) {
        if (!fst.EquivalenceRatio.Equals(snd.EquivalenceRatio))
            throw new Exception("Can't mix up different equivalence ratios.");
    }
    
    public static void ValidateEquivalenceRatio(Fraction equivalenceRatio, IGetEquivalenceRatio snd) {
        if (!equivalenceRatio.Equals(snd.EquivalenceRatio))
            throw new Exception("Can't mix up different equivalence ratios.");
    }
}

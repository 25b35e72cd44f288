using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

internal static class Op
{
    /// <summary>
    /// Adds the classes and wraps the sum into 0..6. For example, 5 + 4 = 9, which becomes 2.
    /// </summary>
    public static IntervalClass Sum(IIntervalClass fst, IIntervalClass snd)
        => new(IntExtensions.Modulo(fst.ConformedDegreeChange + snd.ConformedDegreeChange, 7));

    /// <summary>
    /// The result always counts upward from fst. For example, going from rank 5 to rank 1 gives (1
    /// - 5) mod 7 = 3.
    /// </summary>
    public static IntervalClass GetIntervalBetween(IPitchClass fst, IPitchClass snd)
        => new(IntExtensions.Modulo(snd.Rank - fst.Rank, 7));

    public static PitchClass Transpose(IPitchClass conformedPitch, IIntervalClass conformedInterval)
        => new((NoteName)IntExtensions.Modulo(conformedPitch.Rank + conformedInterval.ConformedDegreeChange, 7));

    public static Interval Sum(IInterval fst, IInterval snd)
        => new(fst.DegreeChange + snd.DegreeChange);

    public static Interval GetIntervalBetween(IPitch fst, IPitch snd)
        => new(snd.Rank - fst.Rank);

    /// <summary>
    /// Splits the new rank into a note name, taken as the remainder mod 7, and a range, taken as t
    /// / 7 rounded down. For example, rank 9 plus 3 gives 12, which becomes note index 5 in range 1.
    /// </summary>
    public static Pitch Transpose(IPitch pitch, IInterval interval)
    {
        var t = pitch.Rank + interval.DegreeChange;
        var noteName = (NoteName)IntExtensions.Modulo(t, 7);
        var range = t.Quotient(7);
        return new(noteName, range);
    }
}

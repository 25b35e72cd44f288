/*
 * Turns fourth and second suspension values into chord-symbol suffixes. None gives an empty
 * string, and any value outside the listed cases throws NotImplementedException.
 */
using System;
namespace Dalrirex.Common;

public static class SuspensionExtensions {
    public static string Format(this FourthSuspension sus) => sus switch {
        FourthSuspension.None => string.Empty,
        FourthSuspension.Sus4 => "sus4",
        FourthSuspension.SusSharp4 => "sus#4",
        _ => throw new NotImplementedException($"Unsupported suspension [{sus}]."),
    };

    /// <summary>
    /// This works the same way as the fourth-suspension version, and a value cast from an unlisted
    /// number falls into the throwing arm.
    /// </summary>
    public static string Format(this SecondSuspension sus) => sus switch {
        SecondSuspension.None => string.Empty,
        SecondSuspension.Sus2 => "sus2",
        SecondSuspension.SusFlat2 => "susb2",
        _ => throw new NotImplementedException($"Unsupported suspension [{sus}]."),
    };
}

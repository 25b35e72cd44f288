using System.Collections.Generic;
using Dalrirex.Infra;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

/// <summary>
/// Orders pitches by range first, so a pitch in a lower range sorts before one in a higher range
/// whatever its name.
/// </summary>
public class PitchComparer : System.Collections.Generic.IComparer<IPitch>
{
    public static readonly PitchComparer Instance = new PitchComparer();

    public int Compare(IPitch? x, IPitch? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return 0;
        if (left)
            return -1;
        if (right)
            return 1;
        // Range comes first; only when ranges are equal do note name and alteration decide.
        var cmp = ((IGetRange)x).Range.CompareTo(((IGetRange)y).Range);
        if (cmp != 0)
            return cmp;
        cmp = ((Generic.IPitchClass)x).NoteName.CompareTo(((Generic.IPitchClass)y).NoteName);
        if (cmp != 0)
            return cmp;
        // The cast picks the spelled alteration from the pitch-class view; it compares as a ratio to
        // its fraction.
        return new Fraction(((IPitchClass)x).Alteration, ((IPitchClass)x).AlterationFraction).CompareTo(new Fraction(((IPitchClass)y).Alteration, ((IPitchClass)y).AlterationFraction));
    }
}

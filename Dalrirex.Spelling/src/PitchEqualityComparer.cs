using System;
using System.Collections.Generic;
using Dalrirex.Infra;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

/// <summary>
/// Pitches are equal only when range, note name and alteration (as a ratio to its fraction) all
/// match, as in PitchComparer.
/// </summary>
public class PitchEqualityComparer : System.Collections.Generic.IEqualityComparer<IPitch>
{
    public static readonly PitchEqualityComparer Instance = new PitchEqualityComparer();

    public bool Equals(IPitch? x, IPitch? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return true;
        if (!left && !right)
        {
            // Same name and alteration in different ranges are different pitches.
            if (((IGetRange)x).Range.Equals(((IGetRange)y).Range))
            {
                if (((Generic.IPitchClass)x).NoteName.Equals(((Generic.IPitchClass)y).NoteName))
                    return new Fraction(((IPitchClass)x).Alteration, ((IPitchClass)x).AlterationFraction).Equals(new Fraction(((IPitchClass)y).Alteration, ((IPitchClass)y).AlterationFraction));
                return false;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hash takes all three fields that equality tests; dropping one would still work but give more
    /// collisions.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IPitch obj)
    {
        return System.HashCode.Combine(((IGetRange)obj).Range, ((Generic.IPitchClass)obj).NoteName, new Fraction(((IPitchClass)obj).Alteration, ((IPitchClass)obj).AlterationFraction));
    }
}

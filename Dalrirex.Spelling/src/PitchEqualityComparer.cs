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
            if (x.Range.Equals(y.Range))
            {
                if (x.NoteName.Equals(y.NoteName))
                    return new Fraction(x.Alteration, x.AlterationFraction).Equals(new Fraction(y.Alteration, y.AlterationFraction));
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
        return System.HashCode.Combine(obj.Range, obj.NoteName, new Fraction(obj.Alteration, obj.AlterationFraction));
    }
}

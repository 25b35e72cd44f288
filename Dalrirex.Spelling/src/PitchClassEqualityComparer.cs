/*
 * Gives pitch classes an equality and a hash keyed on the same values PitchClassComparer orders
 * by, so sorting and hashing treat the same items as one.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Equality on note name and alteration as a ratio to its fraction, matching PitchClassComparer.
/// </summary>
public class PitchClassEqualityComparer : System.Collections.Generic.IEqualityComparer<IPitchClass>
{
    public static readonly PitchClassEqualityComparer Instance = new PitchClassEqualityComparer();

    public bool Equals(IPitchClass? x, IPitchClass? y)
    {
        var left = x == null;
        var right = y == null;
        // Two nulls are equal. A null against a value falls through to false.
        if (left && right)
            return true;
        if (!left && !right)
        {
            if (x.NoteName.Equals(y.NoteName))
                return new Fraction(x.Alteration, x.AlterationFraction).Equals(new Fraction(y.Alteration, y.AlterationFraction));
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hashes the note name with the same Fraction that Equals builds, so equal pitch classes hash
    /// alike. The obj argument must not be null.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IPitchClass obj)
    {
        return System.HashCode.Combine(obj.NoteName, new Fraction(obj.Alteration, obj.AlterationFraction));
    }
}

using System;
using System.Collections.Generic;

namespace Dalrirex.Spelling;

/// <summary>
/// Equality on note name and alteration, matching PitchClassComparer.
/// </summary>
public class PitchClassEqualityComparer : System.Collections.Generic.IEqualityComparer<IPitchClass>
{
    public static readonly PitchClassEqualityComparer Instance = new PitchClassEqualityComparer();

    public bool Equals(IPitchClass? x, IPitchClass? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return true;
        if (!left && !right)
        {
            if (((Generic.IPitchClass)x).NoteName.Equals(((Generic.IPitchClass)y).NoteName))
                return x.Alteration.Equals(y.Alteration);
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hashes the same two fields that equality tests; a change to one needs the same change to the
    /// other.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IPitchClass obj)
    {
        return System.HashCode.Combine(((Generic.IPitchClass)obj).NoteName, obj.Alteration);
    }
}

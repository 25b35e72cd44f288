using System;
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Equality on conformed degree change and conformed alteration (as a ratio to its fraction),
/// matching IntervalClassComparer, so equal items hash alike.
/// </summary>
public class IntervalClassEqualityComparer : System.Collections.Generic.IEqualityComparer<IIntervalClass>
{
    public static readonly IntervalClassEqualityComparer Instance = new IntervalClassEqualityComparer();

    public bool Equals(IIntervalClass? x, IIntervalClass? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return true;
        // A single null never equals a value.
        if (!left && !right)
        {
            if (x.ConformedDegreeChange.Equals(y.ConformedDegreeChange))
                return new Fraction(x.ConformedAlteration, x.AlterationFraction).Equals(new Fraction(y.ConformedAlteration, y.AlterationFraction));
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hashes the same two fields that equality tests; a change to one needs the same change to the
    /// other.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IIntervalClass obj)
    {
        return System.HashCode.Combine(obj.ConformedDegreeChange, new Fraction(obj.ConformedAlteration, obj.AlterationFraction));
    }
}

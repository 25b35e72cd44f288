using System;
using System.Collections.Generic;

namespace Dalrirex.Spelling;

/// <summary>
/// Equality on degree change and alteration, matching IntervalComparer.
/// </summary>
public class IntervalEqualityComparer : System.Collections.Generic.IEqualityComparer<IInterval>
{
    public static readonly IntervalEqualityComparer Instance = new IntervalEqualityComparer();

    public bool Equals(IInterval? x, IInterval? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return true;
        if (!left && !right)
        {
            if (((Generic.IInterval)x).DegreeChange.Equals(((Generic.IInterval)y).DegreeChange))
                return x.Alteration.Equals(y.Alteration);
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hashes exactly the fields that equality tests, so it stays a valid dictionary key.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IInterval obj)
    {
        return System.HashCode.Combine(((Generic.IInterval)obj).DegreeChange, obj.Alteration);
    }
}

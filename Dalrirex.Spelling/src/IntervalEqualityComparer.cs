/*
 * Gives intervals an equality and a hash keyed on the same values IntervalComparer orders by, so
 * sorted and hashed collections agree.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Equality on degree change and alteration as a ratio to its fraction, matching IntervalComparer.
/// </summary>
public class IntervalEqualityComparer : System.Collections.Generic.IEqualityComparer<IInterval>
{
    public static readonly IntervalEqualityComparer Instance = new IntervalEqualityComparer();

    public bool Equals(IInterval? x, IInterval? y)
    {
        var left = x == null;
        var right = y == null;
        // Two nulls are equal. A null against a value is not equal and falls through to the final
        // false.
        if (left && right)
            return true;
        if (!left && !right)
        {
            if (x.DegreeChange.Equals(y.DegreeChange))
                return new Fraction(x.Alteration, x.AlterationFraction).Equals(new Fraction(y.Alteration, y.AlterationFraction));
            return false;
        }
        return false;
    }

    /// <summary>
    /// Builds the same Fraction that Equals builds, so equal intervals hash alike. The obj argument
    /// must not be null.
    /// </summary>
    public int GetHashCode([System.Diagnostics.CodeAnalysis.DisallowNull] IInterval obj)
    {
        return System.HashCode.Combine(obj.DegreeChange, new Fraction(obj.Alteration, obj.AlterationFraction));
    }
}

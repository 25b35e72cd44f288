using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Orders interval classes by conformed degree change, then by conformed alteration; null sorts
/// first. Alterations compare as ratios to their fractions.
/// </summary>
public class IntervalClassComparer : System.Collections.Generic.IComparer<IIntervalClass>
{
    public static readonly IntervalClassComparer Instance = new IntervalClassComparer();

    public int Compare(IIntervalClass? x, IIntervalClass? y)
    {
        // Two nulls are equal, and a null sorts before any value.
        var left = x == null;
        var right = y == null;
        if (left && right)
            return 0;
        if (left)
            return -1;
        if (right)
            return 1;
        var cmp = x.ConformedDegreeChange.CompareTo(y.ConformedDegreeChange);
        if (cmp != 0)
            return cmp;
        return new Fraction(x.ConformedAlteration, x.AlterationFraction).CompareTo(new Fraction(y.ConformedAlteration, y.AlterationFraction));
    }
}

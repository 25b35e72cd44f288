using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Orders intervals by degree change, then alteration as a ratio to its fraction; null sorts first.
/// </summary>
public class IntervalComparer : System.Collections.Generic.IComparer<IInterval>
{
    public static readonly IntervalComparer Instance = new IntervalComparer();

    public int Compare(IInterval? x, IInterval? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return 0;
        if (left)
            return -1;
        if (right)
            return 1;
        var cmp = x.DegreeChange.CompareTo(y.DegreeChange);
        if (cmp != 0)
            return cmp;
        return new Fraction(x.Alteration, x.AlterationFraction).CompareTo(new Fraction(y.Alteration, y.AlterationFraction));
    }
}

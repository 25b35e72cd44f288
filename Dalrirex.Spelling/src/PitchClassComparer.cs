using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

/// <summary>
/// Orders pitch classes by note name, then alteration as a ratio to its fraction; null sorts first.
/// </summary>
public class PitchClassComparer : System.Collections.Generic.IComparer<IPitchClass>
{
    public static readonly PitchClassComparer Instance = new PitchClassComparer();

    public int Compare(IPitchClass? x, IPitchClass? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return 0;
        if (left)
            return -1;
        if (right)
            return 1;
        var cmp = x.NoteName.CompareTo(y.NoteName);
        if (cmp != 0)
            return cmp;
        return new Fraction(x.Alteration, x.AlterationFraction).CompareTo(new Fraction(y.Alteration, y.AlterationFraction));
    }
}

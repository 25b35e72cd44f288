/*
 * Orders pitch classes by conformed rounded value with null first, and throws when two non-null
 * classes use different equivalence ratios.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class PitchClassComparer : IComparer<IPitchClass>
{
    public static readonly PitchClassComparer Instance = new();

    public int Compare(IPitchClass? x, IPitchClass? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        switch (xIsNull) {
            case true when yIsNull: return 0;
            case true: return -1;
        }
        if (yIsNull) return 1;

        // Conformed values under different ratios cannot be ranked, so a mismatch throws.
        Op.ValidateEquivalenceRatio(x, y);
        return x.ConformedRoundedValue.CompareTo(y.ConformedRoundedValue);
    }
}

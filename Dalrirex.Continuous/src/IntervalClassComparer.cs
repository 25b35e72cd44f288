/*
 * Orders interval classes by conformed rounded value, with null first, and throws when two
 * non-null classes carry different equivalence ratios.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalClassComparer : IComparer<IIntervalClass>
{
    public static readonly IntervalClassComparer Instance = new();

    public int Compare(IIntervalClass? x, IIntervalClass? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        switch (xIsNull) {
            case true when yIsNull: return 0;
            case true: return -1;
        }
        if (yIsNull) return 1;
        
        // Values conformed to different ratios cannot be ranked against each other, so a mismatch
        // throws instead of ordering.
        Op.ValidateEquivalenceRatio(x, y);
        return x.ConformedRoundedValue.CompareTo(y.ConformedRoundedValue);
    }
}

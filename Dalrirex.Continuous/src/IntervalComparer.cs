/*
 * Orders intervals by rounded value with null first. Unlike the class comparer, it checks no
 * equivalence ratio.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalComparer : IComparer<IInterval>
{
    public static readonly IntervalComparer Instance = new();

    public int Compare(IInterval? x, IInterval? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        switch (xIsNull) {
            case true when yIsNull: return 0;
            case true: return -1;
        }
        if (yIsNull) return 1;
        
        return x.RoundedValue.CompareTo(y.RoundedValue);
    }
}

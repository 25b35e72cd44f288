/*
 * Equates intervals whose rounded values are equal, two nulls included. It hashes the rounded
 * value alone, so equal intervals hash alike.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalEqualityComparer : IEqualityComparer<IInterval>
{
    public static readonly IntervalEqualityComparer Instance = new();
    
    public bool Equals(IInterval? x, IInterval? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        if (xIsNull && yIsNull) {
            return true;
        }
        if (!xIsNull && !yIsNull) {
            // Only RoundedValue is compared; no equivalence ratio is involved.
            return x!.RoundedValue.Equals(y!.RoundedValue);
        }

        return false;
    }

    public int GetHashCode([DisallowNull] IInterval obj) => 
        obj.RoundedValue.GetHashCode();
}

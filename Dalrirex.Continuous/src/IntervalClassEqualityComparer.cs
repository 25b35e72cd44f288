/*
 * Treats two interval classes as equal when both their equivalence ratio and their conformed
 * rounded value match. Two nulls are equal; a null and a non-null are not.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalClassEqualityComparer : IEqualityComparer<IIntervalClass>
{
    public static readonly IntervalClassEqualityComparer Instance = new();
    
    public bool Equals(IIntervalClass? x, IIntervalClass? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        if (xIsNull && yIsNull) {
            return true;
        }
        if (!xIsNull && !yIsNull) {
            // Unlike IntervalClassComparer, a ratio mismatch gives false here instead of throwing.
            return x!.EquivalenceRatio.Equals(y!.EquivalenceRatio)
                   && x!.ConformedRoundedValue.Equals(y!.ConformedRoundedValue);
        }

        return false;
    }

    /// <summary>
    /// Hashes the same two fields that Equals checks, so equal classes share a hash.
    /// </summary>
    public int GetHashCode([DisallowNull] IIntervalClass obj) =>
        HashCode.Combine(obj.EquivalenceRatio, obj.ConformedRoundedValue);
}

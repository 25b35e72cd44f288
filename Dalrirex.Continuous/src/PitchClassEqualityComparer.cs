/*
 * Equates pitch classes that share both equivalence ratio and conformed rounded value. Two nulls
 * are equal and a single null is unequal. PitchContinuousMap keys its dictionary with this
 * comparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class PitchClassEqualityComparer : IEqualityComparer<IPitchClass>
{
    public static readonly PitchClassEqualityComparer Instance = new();

    public bool Equals(IPitchClass? x, IPitchClass? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        if (xIsNull && yIsNull) {
            return true;
        }
        if (!xIsNull && !yIsNull) {
            return x!.EquivalenceRatio.Equals(y!.EquivalenceRatio)
                   && x!.ConformedRoundedValue.Equals(y!.ConformedRoundedValue);
        }

        return false;
    }

    /// <summary>
    /// Combines exactly the fields that Equals compares, so equal classes hash alike.
    /// </summary>
    public int GetHashCode([DisallowNull] IPitchClass obj) =>
        HashCode.Combine(obj.EquivalenceRatio, obj.ConformedRoundedValue);
}

/*
 * Value-equality comparers for pitch classes and pitches, each exposed as a shared Instance. Two
 * nulls are equal and a single null is unequal. Pitches also compare Range, so the same spelling
 * in another range differs.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Spelling;

public class PitchClassEqualityComparer : IEqualityComparer<IPitchClass>
{
    public static readonly PitchClassEqualityComparer Instance = new();

    public bool Equals(IPitchClass? x, IPitchClass? y)
    {
        if (x == null && y == null)
            return true;
        if (x != null && y != null)
            return x.NoteName.Equals(y.NoteName) && x.Alteration.Equals(y.Alteration);
        return false;
    }

    /// <summary>
    /// Hashes the same fields that Equals compares, which keeps equal values in the same hash
    /// bucket.
    /// </summary>
    public int GetHashCode([DisallowNull] IPitchClass obj) => HashCode.Combine(obj.NoteName, obj.Alteration);
}

public class PitchEqualityComparer : IEqualityComparer<IPitch>
{
    public static readonly PitchEqualityComparer Instance = new();

    public bool Equals(IPitch? x, IPitch? y)
    {
        if (x == null && y == null)
            return true;
        if (x != null && y != null)
            return x.Range.Equals(y.Range) && x.NoteName.Equals(y.NoteName) && x.Alteration.Equals(y.Alteration);
        return false;
    }

    public int GetHashCode([DisallowNull] IPitch obj) => HashCode.Combine(obj.Range, obj.NoteName, obj.Alteration);
}

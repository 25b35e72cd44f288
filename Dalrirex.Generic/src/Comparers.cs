/*
 * Defines ordering and equality for intervals, interval classes, pitches and pitch classes, and
 * exposes each comparer through a shared Instance singleton that the voice-chord comparers and
 * chord classes plug in. Every ordering comparer sorts null before any non-null value. Every
 * equality comparer treats null as equal only to null. Intervals are keyed on their degree change
 * (the conformed one for classes), pitches on range then note name, and pitch classes on note name
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Generic;

public class IntervalComparer : IComparer<IInterval>
{
    public static readonly IntervalComparer Instance = new();

    public int Compare(IInterval? x, IInterval? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return 0;
        if (xIsNull && !yIsNull)
            return -1;
        if (!xIsNull && yIsNull)
            return 1;
        // Compares the raw degree change, so an interval of 9 degrees sorts after one of 2 even
        // though both reduce to the same class.
        return x!.DegreeChange.CompareTo(y!.DegreeChange);
    }
}

public class IntervalClassComparer : IComparer<IIntervalClass>
{
    public static readonly IntervalClassComparer Instance = new();

    public int Compare(IIntervalClass? x, IIntervalClass? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return 0;
        if (xIsNull && !yIsNull)
            return -1;
        if (!xIsNull && yIsNull)
            return 1;
        // Uses the conformed value, so two IntervalClass instances built from 2 and from 9 degrees
        // compare as equal.
        return x!.ConformedDegreeChange.CompareTo(y!.ConformedDegreeChange);
    }
}

public class PitchComparer : IComparer<IPitch>
{
    public static readonly PitchComparer Instance = new();

    public int Compare(IPitch? x, IPitch? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return 0;
        if (xIsNull && !yIsNull)
            return -1;
        if (!xIsNull && yIsNull)
            return 1;
        // Range decides first, so a pitch in range 3 precedes any pitch in range 4 whatever its
        // note name; the note name only breaks ties within a range.
        var c = x!.Range.CompareTo(y!.Range);
        if (c != 0)
            return c;
        return x.NoteName.CompareTo(y.NoteName);
    }
}

public class PitchClassComparer : IComparer<IPitchClass>
{
    public static readonly PitchClassComparer Instance = new();

    public int Compare(IPitchClass? x, IPitchClass? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return 0;
        if (xIsNull && !yIsNull)
            return -1;
        if (!xIsNull && yIsNull)
            return 1;
        return x!.NoteName.CompareTo(y!.NoteName);
    }
}

public class IntervalEqualityComparer : IEqualityComparer<IInterval>
{
    public static readonly IntervalEqualityComparer Instance = new();

    public bool Equals(IInterval? x, IInterval? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return true;
        if (!xIsNull && !yIsNull)
            return x!.DegreeChange.Equals(y!.DegreeChange);
        return false;
    }

    /// <summary>
    /// Hashes the same field Equals reads, so equal intervals land in the same bucket of a
    /// dictionary or set.
    /// </summary>
    public int GetHashCode([DisallowNull] IInterval obj)
        => obj.DegreeChange.GetHashCode();
}

public class IntervalClassEqualityComparer : IEqualityComparer<IIntervalClass>
{
    public static readonly IntervalClassEqualityComparer Instance = new();

    public bool Equals(IIntervalClass? x, IIntervalClass? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return true;
        if (!xIsNull && !yIsNull)
            return x!.ConformedDegreeChange.Equals(y!.ConformedDegreeChange);
        return false;
    }

    public int GetHashCode([DisallowNull] IIntervalClass obj)
        => obj.ConformedDegreeChange.GetHashCode();
}

public class PitchEqualityComparer : IEqualityComparer<IPitch>
{
    public static readonly PitchEqualityComparer Instance = new();

    public bool Equals(IPitch x, IPitch y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return true;
        // Both note name and range must match, so C in two different ranges is unequal here,
        // unlike under PitchClassEqualityComparer.
        if (!xIsNull && !yIsNull)
            return x!.NoteName.Equals(y!.NoteName) && x!.Range.Equals(y!.Range);
        return false;
    }

    /// <summary>
    /// Combines both fields that Equals checks, keeping hashes consistent with equality.
    /// </summary>
    public int GetHashCode([DisallowNull] IPitch obj) => HashCode.Combine(obj.NoteName, obj.Range);
}

public class PitchClassEqualityComparer : IEqualityComparer<IPitchClass>
{
    public static readonly PitchClassEqualityComparer Instance = new();

    public bool Equals(IPitchClass? x, IPitchClass? y)
    {
        var xIsNull = x == null;
        var yIsNull = y == null;
        if (xIsNull && yIsNull)
            return true;
        if (!xIsNull && !yIsNull)
            return x!.NoteName.Equals(y!.NoteName);
        return false;
    }

    public int GetHashCode([DisallowNull] IPitchClass obj)
        => obj.NoteName.GetHashCode();
}

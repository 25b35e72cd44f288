/*
 * Two shapes are equal when their intervals, each sorted by the interval comparer, match one for
 * one under the interval equality comparer. Nulls are equal only to each other. The hash is built
 * from the same sorted intervals, so equal shapes hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

/// <summary>
/// Shapes are equal when their sorted interval sequences match.
/// </summary>
public abstract class ChordClassShapeEqualityComparerBase<TChrd, TIntvCls> : IEqualityComparer<TChrd>
    where TChrd : IChordClassShape<TIntvCls>
{
    protected abstract IEqualityComparer<TIntvCls> _intervalEqualityComparer { get; }
    protected abstract IComparer<TIntvCls> _intervalComparer { get; }

    public bool Equals(TChrd? x, TChrd? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return true;
        if (xnull || ynull) 
            return false;

        // SequenceEqual fails when the sets differ in size, and two empty sets are equal.
        return x!.Intervals.Order(_intervalComparer)
            .SequenceEqual(y!.Intervals.Order(_intervalComparer), _intervalEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrd chord)
    {
        var hash = new HashCode();

        // Sorting before hashing makes the hash independent of set order.
        var classes = chord.Intervals.Order(_intervalComparer);
        // Intervals are added in sorted order, so an empty set gives the hash of a fresh HashCode.
        foreach (var cls in classes)
            hash.Add(_intervalEqualityComparer.GetHashCode(cls));

        return hash.ToHashCode();
    }
}

/*
 * Counts two chord shapes as equal when their interval lists match position by position under the
 * subclass's interval comparer. Two nulls are equal, and a null never equals a non-null chord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordShapeEqualityComparerBase<TChord, TIntv> : IEqualityComparer<TChord>
    where TChord : IChordShape<TIntv>
{
    protected abstract IEqualityComparer<TIntv> _intervalEqualityComparer { get; }


    public bool Equals(TChord? x, TChord? y)
    {
        bool isXNull = x is null;
        bool isYNull = y is null;
        if (isXNull && isYNull)
        {
            return true;
        }
        else if (isXNull || isYNull)
        {
            return false;
        }
        return x!.Intervals.SequenceEqual(y!.Intervals, _intervalEqualityComparer);
    }


    public int GetHashCode([DisallowNull] TChord chord)
    {
        // Each interval's hash is added in list order, matching the order-sensitive SequenceEqual
        // check, so equal interval lists always give equal hashes.
        HashCode hashCode = new();
        foreach (TIntv interval in chord.Intervals)
        {
            hashCode.Add(_intervalEqualityComparer.GetHashCode(interval!));
        }
        return hashCode.ToHashCode();
    }
}

/*
 * Tests equality and hashing by voices alone, sorted with _intervalComparer so stored order is
 * ignored; the subclass supplies both ordering and equality comparers. Two nulls are equal and a
 * single null is not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassShapeEqualityComparerBase<TChrd, TIntvCls> : IEqualityComparer<TChrd>
    where TChrd : IVoiceChordClassShape<TIntvCls>
{
    protected abstract IEqualityComparer<TIntvCls> _intervalEqualityComparer { get; }
    protected abstract IComparer<TIntvCls> _intervalComparer { get; }

    public bool Equals(TChrd x, TChrd y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            x.Voices.Order(_intervalComparer).SequenceEqual(y.Voices.Order(_intervalComparer), _intervalEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrd chord)
    {
        var hash = new HashCode();

        // Hashes voices in the same sorted order Equals uses, so equal values hash alike.
        foreach (var t in chord.Voices.Order(_intervalComparer))
            hash.Add(_intervalEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

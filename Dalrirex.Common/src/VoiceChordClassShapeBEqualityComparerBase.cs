/*
 * Tests equality and hashing by the interval to the bass plus the voices sorted with
 * _intervalComparer, so stored voice order does not matter. The subclass supplies both the
 * ordering and the equality comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassShapeBEqualityComparerBase<TChrd, TIntvCls> : IEqualityComparer<TChrd>
    where TChrd : IVoiceChordClassShapeB<TIntvCls>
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

            _intervalEqualityComparer.Equals(x.IntervalToBass, y.IntervalToBass) &&
            x.Voices.Order(_intervalComparer).SequenceEqual(y.Voices.Order(_intervalComparer), _intervalEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrd chord)
    {
        var hash = new HashCode();

        hash.Add(_intervalEqualityComparer.GetHashCode(chord.IntervalToBass) * 17);

        // Sorting here matches the sorting in Equals, so reordered voices still hash alike when
        // the two comparers agree.
        foreach (var t in chord.Voices.Order(_intervalComparer))
            hash.Add(_intervalEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

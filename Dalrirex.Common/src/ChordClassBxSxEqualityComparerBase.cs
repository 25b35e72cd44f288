/*
 * Decides equality and hashing for the same chords. Two chords match when Bass and Soprano are
 * equal under the pitch equality comparer, and their tone classes, each sorted by the pitch-class
 * comparer, match one for one. GetHashCode reads the same fields in the same order, so equal
 * chords hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassBxSxEqualityComparerBase<TChrdCls, TPtch, TPtchCls> : IEqualityComparer<TChrdCls>
    where TChrdCls : IChordClassBxSx<TPtch, TPtchCls>
    where TPtch : TPtchCls
{
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchClassComparer { get; }

    public bool Equals(TChrdCls? x, TChrdCls? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return true;
        // Two nulls were handled above, so exactly one null here means unequal.
        if (xnull || ynull) 
            return false;

        // The && chain stops at the first mismatch. SequenceEqual also checks length, so {C E} and
        // {C E G} differ even though one starts the other.
        return _pitchEqualityComparer.Equals(x!.Bass, y!.Bass) &&
            _pitchEqualityComparer.Equals(x.Soprano, y.Soprano) &&
            x.ToneClasses.Order(_pitchClassComparer).SequenceEqual(y.ToneClasses.Order(_pitchClassComparer), _pitchClassEqualityComparer);
    }

    /// <summary>
    /// The tone classes are sorted before hashing, as Equals sorts them.
    /// </summary>
    public int GetHashCode([DisallowNull] TChrdCls chord)
    {
        var hash = new HashCode();

        // The bass and soprano hashes are multiplied by 17 and 19 before being added, and the
        // products wrap on overflow in the default unchecked context.
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Bass) * 17);
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Soprano) * 19);
        var classes = chord.ToneClasses.Order(_pitchClassComparer);
        foreach (var cls in classes)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(cls));

        return hash.ToHashCode();
    }
}

/*
 * Decides equality of chords by Root, by BassClass and by their tone classes sorted with the pitch
 * comparer, and hashes those three parts in the same order. One pitch equality comparer serves
 * every element. The sort only lines both sides up when the pitch comparer ties exactly the
 * classes that comparer calls equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassRBEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IChordClassRB<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public bool Equals(TInvCls? x, TInvCls? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return true;
        // A null chord equals only another null.
        if (xnull || ynull) 
            return false;

        return _pitchEqualityComparer.Equals(x!.Root, y!.Root) &&
            _pitchEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            x.ToneClasses.Order(_pitchComparer)
            .SequenceEqual(y.ToneClasses.Order(_pitchComparer), _pitchEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        // The root and bass class hashes are multiplied by 17 and 19 before being added, and the
        // products wrap on overflow in the default unchecked context.
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Root) * 17);
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.BassClass) * 19);
        // Tone classes are sorted before hashing, as Equals sorts them.
        var classes = chord.ToneClasses.Order(_pitchComparer);
        foreach (var cls in classes)
            hash.Add(_pitchEqualityComparer.GetHashCode(cls));

        return hash.ToHashCode();
    }
}

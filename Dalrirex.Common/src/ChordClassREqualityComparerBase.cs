/*
 * Two chords are equal when their roots match and their tone classes, sorted with the pitch
 * comparer, match one for one under the pitch equality comparer. GetHashCode mixes the root with
 * the same sorted classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordClassREqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IChordClassR<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> _pitchComparer { get; }

    public bool Equals(TInvCls? x, TInvCls? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return true;
        // One null and one non-null chord are never equal, while two nulls are.
        if (xnull || ynull) 
            return false;

        return _pitchEqualityComparer.Equals(x!.Root, y!.Root) &&
            x.ToneClasses.Order(_pitchComparer).SequenceEqual(y.ToneClasses.Order(_pitchComparer), _pitchEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        // The root hash is multiplied by 17 before being added, and it wraps on overflow in the
        // default unchecked context.
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Root) * 17);
        // Tone classes are sorted before hashing, as Equals sorts them.
        var classes = chord.ToneClasses.Order(_pitchComparer);
        foreach (var cls in classes)
            hash.Add(_pitchEqualityComparer.GetHashCode(cls));

        return hash.ToHashCode();
    }
}

/*
 * Supplies equality and hashing from root, bass class and voice list, each compared with the
 * pitch-class comparer a subclass provides. Equals stops at the first part that differs;
 * GetHashCode mixes the same parts so equal values hash equally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;
public abstract class VoiceChordClassRBEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IVoiceChordClassRB<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TInvCls x, TInvCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchClassEqualityComparer.Equals(x.Root, y.Root) &&
            _pitchClassEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        var hash = new HashCode();

        // Root is scaled by 17 and bass by 19; with a root hash of 2 and a bass hash of 5 the
        // added terms are 34 and 95.
        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.Root) * 17);
        hash.Add(_pitchClassEqualityComparer.GetHashCode(chord.BassClass) * 19);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

/*
 * Provides equality and hashing for values with a bass pitch, a soprano pitch and a voice list of
 * classes, using a pitch comparer for the outer voices and a class comparer for the list, both
 * from a subclass. Both methods read the same parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordClassBxSxEqualityComparerBase<TChrdCls, TPtch, TPtchCls> : IEqualityComparer<TChrdCls>
    where TChrdCls : IVoiceChordClassBxSx<TPtch, TPtchCls>
    where TPtch : TPtchCls
{
    protected abstract IEqualityComparer<TPtch> _pitchEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _pitchClassEqualityComparer { get; }

    public bool Equals(TChrdCls x, TChrdCls y)
    {
        var xNull = x is null;
        var yNull = y is null;

        if (xNull && yNull) return true;

        if (xNull || yNull) return false;

        return

            _pitchEqualityComparer.Equals(x.Bass, y.Bass) &&
            _pitchEqualityComparer.Equals(x.Soprano, y.Soprano) &&
            x.Voices.SequenceEqual(y.Voices, _pitchClassEqualityComparer);
    }

    public int GetHashCode([DisallowNull] TChrdCls chord)
    {
        var hash = new HashCode();

        // Bass is scaled by 17 and soprano by 19, so a value with bass and soprano swapped usually
        // hashes differently; voices are added in stored order.
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Bass) * 17);
        hash.Add(_pitchEqualityComparer.GetHashCode(chord.Soprano) * 19);

        foreach (var t in chord.Voices)
            hash.Add(_pitchClassEqualityComparer.GetHashCode(t));

        return hash.ToHashCode();
    }
}

/*
 * Decides whether voice chord classes are equal by matching their voice lists item for item, in
 * order, with a subclass's pitch equality comparer. It hashes the same voices in the same order,
 * so equal chords get equal hashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;


public abstract class VoiceChordClassEqualityComparerBase<TInvCls, TPtchCls> : IEqualityComparer<TInvCls>
    where TInvCls : IVoiceChordClass<TPtchCls>
{
    protected abstract IEqualityComparer<TPtchCls> _pitchEqualityComparer { get; }


    /// <summary>
    /// Equal when the voice lists match item for item.
    /// </summary>
    public bool Equals(TInvCls? x, TInvCls? y)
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
        // Lists of different lengths are unequal, so a chord with a doubled class differs from one
        // without it.
        return x!.Voices.SequenceEqual(y!.Voices, _pitchEqualityComparer);
    }


    /// <summary>
    /// Hashes the voices in order, matching Equals.
    /// </summary>
    public int GetHashCode([DisallowNull] TInvCls chord)
    {
        HashCode hashCode = new();
        foreach (TPtchCls tone in chord.Voices)
        {
            // HashCode.Add depends on the order of its calls, which fits Equals comparing in
            // order.
            hashCode.Add(_pitchEqualityComparer.GetHashCode(tone!));
        }
        return hashCode.ToHashCode();
    }
}

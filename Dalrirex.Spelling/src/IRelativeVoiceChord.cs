/*
 * Describes a spelled relative voice chord whose voices are spelled intervals. It exposes the
 * voices and their counts through both the generic and spelled interfaces, and orders and equates
 * through the relative voice chord comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeVoiceChord : Generic.IRelativeVoiceChord, IRelativeChord, IVoiceChord<IInterval>, IHasVoices<IInterval>, System.IComparable<IRelativeVoiceChord>, System.IEquatable<IRelativeVoiceChord>
{
    IReadOnlyList<Generic.IInterval> IHasVoices<Generic.IInterval>.Voices => Voices;
    public new IReadOnlyList<IInterval> Voices => ((IHasVoices<IInterval>)this).Voices;
    /// <summary>
    /// Value tuples are structs, so IEnumerable variance cannot turn spelled pairs into generic
    /// ones. The generic view instead re-yields each pair lazily as the caller enumerates.
    /// </summary>
    IEnumerable<(Generic.IInterval Voice, int Count)> IHasVoices<Generic.IInterval>.GetVoiceCounts()
    {
        foreach (var (x, y) in GetVoiceCounts())
            yield return (x, y);
    }
    public new IEnumerable<(IInterval Voice, int Count)> GetVoiceCounts() => ((IHasVoices<IInterval>)this).GetVoiceCounts();
    int System.IComparable<IRelativeVoiceChord>.CompareTo(IRelativeVoiceChord? other)
    {
        return RelativeVoiceChordComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IRelativeVoiceChord>.Equals(IRelativeVoiceChord? other)
    {
        return RelativeVoiceChordEqualityComparer.Instance.Equals(this, other);
    }
}

/*
 * Describes a spelled voice chord whose voices are spelled pitches. It offers generic and spelled
 * views of the voices and their counts, and orders and equates through the voice chord comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IVoiceChord : Generic.IVoiceChord, IChord, IVoiceChord<IPitch>, IHasVoices<IPitch>, System.IComparable<IVoiceChord>, System.IEquatable<IVoiceChord>
{
    IReadOnlyList<Generic.IPitch> IHasVoices<Generic.IPitch>.Voices => Voices;
    public new IReadOnlyList<IPitch> Voices => ((IHasVoices<IPitch>)this).Voices;
    /// <summary>
    /// Each spelled pair is copied into a generic tuple on demand, since tuples with different
    /// element types do not convert by variance.
    /// </summary>
    IEnumerable<(Generic.IPitch Voice, int Count)> IHasVoices<Generic.IPitch>.GetVoiceCounts()
    {
        foreach (var (x, y) in GetVoiceCounts())
            yield return (x, y);
    }
    public new IEnumerable<(IPitch Voice, int Count)> GetVoiceCounts() => ((IHasVoices<IPitch>)this).GetVoiceCounts();
    int System.IComparable<IVoiceChord>.CompareTo(IVoiceChord? other)
    {
        return VoiceChordComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IVoiceChord>.Equals(IVoiceChord? other)
    {
        return VoiceChordEqualityComparer.Instance.Equals(this, other);
    }
}

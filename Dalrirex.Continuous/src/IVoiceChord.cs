/*
 * Absolute voice chord of pitches. Transposition rebuilds from Voices, and RelativelyTo turns
 * every voice into an interval measured against a reference pitch, the bass by default, giving a
 * relative voice chord.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public interface IVoiceChord : 
    IChord, 
    IVoiceChord<IPitch>,
    ITransposable<IInterval, IVoiceChord>,
    IComparable<IVoiceChord>,
    IEquatable<IVoiceChord>
{
    IVoiceChord ITransposable<IInterval, IVoiceChord>.Transpose(IInterval interval) =>
        VoiceChord.New(this.Voices.Select(p => p.Transpose(interval)));

    IRelativeVoiceChord RelativelyToBass() => RelativelyTo(this.Bass);
    
    /// <summary>
    /// Each voice p becomes p.GetIntervalFrom(pitch), one interval per voice.
    /// </summary>
    IRelativeVoiceChord RelativelyTo(IPitch pitch) => 
        RelativeVoiceChord.New(this.Voices.Select(p => p.GetIntervalFrom(pitch)));
    
    
    int IComparable<IVoiceChord>.CompareTo(IVoiceChord other) => 
        VoiceChordComparer.Instance.Compare(this, other);
    
    bool IEquatable<IVoiceChord>.Equals(IVoiceChord other) => 
        VoiceChordEqualityComparer.Instance.Equals(this, other);
}

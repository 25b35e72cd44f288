/*
 * Voice-based form of the relative chord. Transposition, anchoring on a pitch and re-basing all
 * map over Voices instead of Tones and rebuild through the voice-chord factories. Comparison and
 * equality go to voice-specific comparer singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public interface IRelativeVoiceChord : 
    IRelativeChord, 
    IVoiceChord<IInterval>, 
    ITransposable<IInterval, IRelativeVoiceChord>,
    IComparable<IRelativeVoiceChord>,
    IEquatable<IRelativeVoiceChord>
{
    /// <summary>
    /// Builds from Voices, like the other members here, so doubled voices are kept.
    /// </summary>
    IRelativeVoiceChord ITransposable<IInterval, IRelativeVoiceChord>.Transpose(IInterval interval) =>
        RelativeVoiceChord.New(this.Voices.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Transposes the given pitch by each voice interval, giving one absolute pitch per voice.
    /// </summary>
    IVoiceChord AbsolutelyFrom(IPitch pitch) => 
        Dalrirex.Continuous.VoiceChord.New(this.Voices.Select(pitch.Transpose));

    /// <summary>
    /// The bass becomes the reference, so each voice turns into its interval from the bass.
    /// </summary>
    IRelativeVoiceChord RelativelyToBass() => RelativelyTo(this.Bass);

    IRelativeVoiceChord RelativelyTo(IInterval interval) => 
        RelativeVoiceChord.New(this.Voices.Select(interval.GetIntervalTo));
    
    
    int IComparable<IRelativeVoiceChord>.CompareTo(IRelativeVoiceChord other) => 
        RelativeVoiceChordComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeVoiceChord>.Equals(IRelativeVoiceChord other) => 
        RelativeVoiceChordEqualityComparer.Instance.Equals(this, other);
}

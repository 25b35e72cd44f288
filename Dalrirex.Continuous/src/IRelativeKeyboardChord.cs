/*
 * Keyboard form of the relative chord. Every conversion maps LeftHand and RightHand separately and
 * rebuilds with both, so the split between the hands survives transposition, anchoring on a pitch
 * and re-basing; the IRelativeChord versions, built from Tones, would lose it. Hand ranges come
 * from each hand's first and last element. Comparison and equality go to keyboard-specific
 * comparer singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public interface IRelativeKeyboardChord : 
    IRelativeChord, 
    IKeyboardChord<IInterval>,
    ITransposable<IInterval, IRelativeKeyboardChord>,
    IComparable<IRelativeKeyboardChord>,
    IEquatable<IRelativeKeyboardChord>
{
    /// <summary>
    /// Gives the interval from the hand's first element to its last, so the hand must not be empty.
    /// </summary>
    IInterval GetLeftHandRange() => 
        this.LeftHand.First().GetIntervalTo(this.LeftHand.Last());
    IInterval GetRightHandRange() => 
        this.RightHand.First().GetIntervalTo(this.RightHand.Last());
    
    
    IRelativeKeyboardChord ITransposable<IInterval, IRelativeKeyboardChord>.Transpose(IInterval interval) =>
        RelativeKeyboardChord.New(
            this.LeftHand.Select(i => i.Transpose(interval)), 
            this.RightHand.Select(i => i.Transpose(interval)));

    IKeyboardChord AbsolutelyFrom(IPitch pitch) => 
        KeyboardChord.New(
            this.LeftHand.Select(pitch.Transpose), 
            this.RightHand.Select(pitch.Transpose));

    /// <summary>
    /// Calls this interface's RelativelyTo, so the result keeps both hands.
    /// </summary>
    IRelativeKeyboardChord RelativelyToBass() => RelativelyTo(this.Bass);

    IRelativeKeyboardChord RelativelyTo(IInterval interval) => 
        RelativeKeyboardChord.New(
            this.LeftHand.Select(interval.GetIntervalTo), 
            this.RightHand.Select(interval.GetIntervalTo));
    
    
    int IComparable<IRelativeKeyboardChord>.CompareTo(IRelativeKeyboardChord other) => 
        RelativeKeyboardChordComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeKeyboardChord>.Equals(IRelativeKeyboardChord other) => 
        RelativeKeyboardChordEqualityComparer.Instance.Equals(this, other);
}

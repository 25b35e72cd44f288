/*
 * Extends the pitch chord with separate left-hand and right-hand tone lists. Its default methods
 * measure each hand's span, transpose both hands together, and re-express both hands as intervals
 * from a pitch. Each of these keeps the two lists apart in the new object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public interface IKeyboardChord : IChord, IKeyboardChord<IPitch>, ITransposable<IInterval, IKeyboardChord>, IComparable<IKeyboardChord>, IEquatable<IKeyboardChord>
  {
    IInterval GetLeftHandRange()
    {
      // Span runs from the hand's first tone to its last, so it relies on the list order; First
      // and Last throw InvalidOperationException when the hand is empty.
      return this.LeftHand.First().GetIntervalTo(this.LeftHand.Last());
    }

    IInterval GetRightHandRange()
    {
      return this.RightHand.First().GetIntervalTo(this.RightHand.Last());
    }

    IKeyboardChord ITransposable<IInterval, IKeyboardChord>.Transpose(IInterval interval)
    {
      return KeyboardChord.New(this.LeftHand.Select(p => p.Transpose(interval)), this.RightHand.Select(p => p.Transpose(interval)));
    }

    new IRelativeKeyboardChord RelativelyToBass()
    {
      return RelativelyTo(this.Bass);
    }

    /// <summary>
    /// Hides IChord.RelativelyTo: through an IKeyboardChord reference the hands stay separate,
    /// while an IChord reference gets the flattened IRelativeChord. Here each interval is taken as
    /// pitch.GetIntervalTo(tone).
    /// </summary>
    new IRelativeKeyboardChord RelativelyTo(IPitch pitch)
    {
      return RelativeKeyboardChord.New(this.LeftHand.Select(pitch.GetIntervalTo), this.RightHand.Select(pitch.GetIntervalTo));
    }

    int IComparable<IKeyboardChord>.CompareTo(IKeyboardChord other)
    {
      return KeyboardChordComparer.Instance.Compare(this, other);
    }

    bool IEquatable<IKeyboardChord>.Equals(IKeyboardChord other)
    {
      return KeyboardChordEqualityComparer.Instance.Equals(this, other);
    }
  }

  public class KeyboardChord : KeyboardChordBase<IPitch>, IKeyboardChord
  {
    protected override IEqualityComparer<IPitch> ToneEqualityComparer => PitchEqualityComparer.Instance;
    protected override IComparer<IPitch> ToneComparer => PitchComparer.Instance;

    public static IKeyboardChord New(IEnumerable<IPitch> leftHand, IEnumerable<IPitch> rightHand)
    {
      return new KeyboardChord(leftHand, rightHand);
    }

    KeyboardChord(IEnumerable<IPitch> leftHand, IEnumerable<IPitch> rightHand)
      : base(leftHand, rightHand)
    {
    }
  }
}

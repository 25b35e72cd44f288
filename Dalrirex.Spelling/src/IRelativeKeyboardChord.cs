/*
 * Describes a spelled relative keyboard chord whose left and right hands hold spelled intervals,
 * and delegates its ordering and equality to the relative keyboard chord comparers.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeKeyboardChord : Generic.IRelativeKeyboardChord, IRelativeChord, IKeyboardChord<IInterval>, System.IComparable<IRelativeKeyboardChord>, System.IEquatable<IRelativeKeyboardChord>
{
    /// <summary>
    /// The generic view of each hand returns the implementer's IKeyboardChord&lt;IInterval&gt; hand
    /// list, so both views read one list.
    /// </summary>
    IReadOnlyList<Generic.IInterval> IKeyboardChord<Generic.IInterval>.LeftHand => LeftHand;
    public new IReadOnlyList<IInterval> LeftHand => ((IKeyboardChord<IInterval>)this).LeftHand;
    IReadOnlyList<Generic.IInterval> IKeyboardChord<Generic.IInterval>.RightHand => RightHand;
    public new IReadOnlyList<IInterval> RightHand => ((IKeyboardChord<IInterval>)this).RightHand;
    int System.IComparable<IRelativeKeyboardChord>.CompareTo(IRelativeKeyboardChord? other)
    {
        return RelativeKeyboardChordComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IRelativeKeyboardChord>.Equals(IRelativeKeyboardChord? other)
    {
        return RelativeKeyboardChordEqualityComparer.Instance.Equals(this, other);
    }
}

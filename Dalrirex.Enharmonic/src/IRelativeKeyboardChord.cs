/*
 * Adds left and right hands to the interval chord and keeps the hands apart in every operation.
 * Transposing and re-basing map each hand separately and rebuild through
 * RelativeKeyboardChord.New. AbsolutelyFrom turns the intervals into pitches by transposing a
 * start pitch, giving a KeyboardChord. The Continuous views of LeftHand and RightHand forward to
 * the typed lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Core;

#endregion

namespace Dalrirex.Enharmonic;

public interface IRelativeKeyboardChord<TEdo> :
    Continuous.IRelativeKeyboardChord, IRelativeChord<TEdo>,
    Common.IKeyboardChord<IInterval<TEdo>>, Common.ITransposable<IInterval<TEdo>, IRelativeKeyboardChord<TEdo>>,
    IComparable<IRelativeKeyboardChord<TEdo>>, IEquatable<IRelativeKeyboardChord<TEdo>>
    where TEdo : IEdo<TEdo> {
    
    IReadOnlyList<Continuous.IInterval> Common.IKeyboardChord<Continuous.IInterval>.LeftHand => LeftHand;
    new IReadOnlyList<IInterval<TEdo>> LeftHand => ((Common.IKeyboardChord<IInterval<TEdo>>)this).LeftHand;

    IReadOnlyList<Continuous.IInterval> Common.IKeyboardChord<Continuous.IInterval>.RightHand => RightHand;
    new IReadOnlyList<IInterval<TEdo>> RightHand => ((Common.IKeyboardChord<IInterval<TEdo>>)this).RightHand;

    /// <summary>
    /// Measures from the first to the last entry of the hand, so the result depends on the list's
    /// order. First throws on an empty hand.
    /// </summary>
    IInterval<TEdo> GetLeftHandRange() => LeftHand.First().GetIntervalTo(LeftHand.Last());

    IInterval<TEdo> GetRightHandRange() => RightHand.First().GetIntervalTo(RightHand.Last());

    IRelativeKeyboardChord<TEdo> Common.ITransposable<IInterval<TEdo>, IRelativeKeyboardChord<TEdo>>.Transpose(IInterval<TEdo> interval) => 
    Transpose(interval);

    /// <summary>
    /// Hides the IRelativeChord version so a transposed keyboard chord keeps its hand split instead
    /// of becoming a plain RelativeChord.
    /// </summary>
    new IRelativeKeyboardChord<TEdo> Transpose(IInterval<TEdo> interval) => 
    RelativeKeyboardChord<TEdo>.New(
        LeftHand.Select(i => i.Transpose(interval)),
        RightHand.Select(i => i.Transpose(interval)));

    /// <summary>
    /// The explicit type arguments pick the pitch.Transpose overload that takes an interval and
    /// returns a pitch.
    /// </summary>
    IKeyboardChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => 
    KeyboardChord<TEdo>.New(
        LeftHand.Select<IInterval<TEdo>, IPitch<TEdo>>(pitch.Transpose),
        RightHand.Select<IInterval<TEdo>, IPitch<TEdo>>(pitch.Transpose));

    /// <summary>
    /// The cast selects the Bass declared on IRelativeChord&lt;TEdo&gt; from among the inherited
    /// members.
    /// </summary>
    IRelativeKeyboardChord<TEdo> RelativelyToBass() => RelativelyTo(((IRelativeChord<TEdo>)this).Bass);

    new IRelativeKeyboardChord<TEdo> RelativelyTo(IInterval<TEdo> interval) => 
    RelativeKeyboardChord<TEdo>.New(
        LeftHand.Select(interval.GetIntervalTo),
        RightHand.Select(interval.GetIntervalTo));

    /// <summary>
    /// Compares hand layouts through the keyboard-specific comparers.
    /// </summary>
    int IComparable<IRelativeKeyboardChord<TEdo>>.CompareTo(IRelativeKeyboardChord<TEdo> other) => 
    RelativeKeyboardChordComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeKeyboardChord<TEdo>>.Equals(IRelativeKeyboardChord<TEdo> other) => 
    RelativeKeyboardChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

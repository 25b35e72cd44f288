/*
 * Describes a spelled chord split into left-hand and right-hand pitch lists. Explicit members
 * expose the same two lists, and the soprano and bass, under the continuous, enharmonic and
 * spelling views, and every view reads the spelled lists. Transposition and the relative forms map
 * the pitches of each hand separately, so the hand split is kept. Comparison and equality go to
 * the keyboard-chord comparers.
 */
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;


namespace Dalrirex.Spelled;

public interface IKeyboardChord<TEdo> : Enharmonic.IKeyboardChord<TEdo>, Spelling.IKeyboardChord, IChord<TEdo>, Common.IKeyboardChord<IPitch<TEdo>>, ITransposable<IInterval<TEdo>, IKeyboardChord<TEdo>>, IComparable<IKeyboardChord<TEdo>>, IEquatable<IKeyboardChord<TEdo>> where TEdo : IEdo<TEdo> {
    /// <summary>
    /// The enharmonic soprano and bass are the spelled chord's own soprano and bass.
    /// </summary>
    Enharmonic.IPitch<TEdo> IGetSoprano<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Soprano => ((IChord<TEdo>)this).Soprano;
    Enharmonic.IPitch<TEdo> IGetBass<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Bass => ((IChord<TEdo>)this).Bass;
    
    IReadOnlyList<Continuous.IPitch> Common.IKeyboardChord<Continuous.IPitch>.LeftHand => LeftHand;
    IReadOnlyList<Enharmonic.IPitch<TEdo>> Common.IKeyboardChord<Enharmonic.IPitch<TEdo>>.LeftHand => LeftHand;
    IReadOnlyList<Spelling.IPitch> Common.IKeyboardChord<Spelling.IPitch>.LeftHand => LeftHand;
    /// <summary>
    /// Every typed LeftHand above resolves here, and this one reads the spelled-pitch list from the
    /// generic keyboard-chord interface.
    /// </summary>
    public new IReadOnlyList<IPitch<TEdo>> LeftHand => ((Common.IKeyboardChord<IPitch<TEdo>>)this).LeftHand;

    IReadOnlyList<Continuous.IPitch> Common.IKeyboardChord<Continuous.IPitch>.RightHand => RightHand;
    IReadOnlyList<Enharmonic.IPitch<TEdo>> Common.IKeyboardChord<Enharmonic.IPitch<TEdo>>.RightHand => RightHand;
    IReadOnlyList<Spelling.IPitch> Common.IKeyboardChord<Spelling.IPitch>.RightHand => RightHand;
    public new IReadOnlyList<IPitch<TEdo>> RightHand => ((Common.IKeyboardChord<IPitch<TEdo>>)this).RightHand;

    /// <summary>
    /// Gives the interval from the first to the last listed left-hand pitch; if the hand is empty,
    /// First throws InvalidOperationException.
    /// </summary>
    public IInterval<TEdo> GetLeftHandRange() =>
        LeftHand.First().GetIntervalTo(LeftHand.Last());
    public IInterval<TEdo> GetRightHandRange() =>
        RightHand.First().GetIntervalTo(RightHand.Last());
    IKeyboardChord<TEdo> ITransposable<IInterval<TEdo>, IKeyboardChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Each hand is transposed on its own and passed to New as a separate list, so no pitch moves
    /// to the other hand.
    /// </summary>
    public new IKeyboardChord<TEdo> Transpose(IInterval<TEdo> interval) =>
        KeyboardChord<TEdo>.New(
            LeftHand.Select(p => p.Transpose(interval)),
            RightHand.Select(p => p.Transpose(interval)));
    public IRelativeKeyboardChord<TEdo> RelativelyToBass() => RelativelyTo(((IChord<TEdo>)this).Bass);
    public IRelativeKeyboardChord<TEdo> RelativelyTo(IPitch<TEdo> pitch) =>
        RelativeKeyboardChord<TEdo>.New(
            LeftHand.Select(pitch.GetIntervalTo),
            RightHand.Select(pitch.GetIntervalTo));

    int IComparable<IKeyboardChord<TEdo>>.CompareTo(IKeyboardChord<TEdo>? other) => KeyboardChordComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IKeyboardChord<TEdo>>.Equals(IKeyboardChord<TEdo>? other) => KeyboardChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

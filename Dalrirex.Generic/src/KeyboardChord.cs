/*
 * Models a chord of actual pitches split into a left hand and a right hand. It also implements
 * IChord and IChordClassBS, so it can be used where those chord types are expected. Transposing
 * moves every pitch in both hands by one interval and keeps each pitch in its hand. RelativelyTo
 * turns both hands into intervals from a reference pitch and keeps the split. Hand ranges go from
 * the first listed pitch to the last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IKeyboardChord : 
    IKeyboardChord<IPitch>, 
    IChord,
    IChordClassBS,
    ITransposable<IInterval, IKeyboardChord>, IComparable<IKeyboardChord>, IEquatable<IKeyboardChord>
{
    #region Implemented Properties

    /// <summary>
    /// The cast picks the generic IKeyboardChord member. Reading LeftHand here would call this
    /// property again.
    /// </summary>
    new IReadOnlyList<IPitch> LeftHand 
        => ((IKeyboardChord<IPitch>)this).LeftHand;
    new IReadOnlyList<IPitch> RightHand 
        => ((IKeyboardChord<IPitch>)this).RightHand;

    #endregion

    #region Implemented Methods

    /// <summary>
    /// Goes from the first element of the list to the last, so the result depends on how the list
    /// is ordered. First throws InvalidOperationException if the hand is empty. A hand with one
    /// pitch gives that pitch's interval to itself.
    /// </summary>
    IInterval GetLeftHandRange()
        => LeftHand.First().GetIntervalTo(LeftHand.Last());
    IInterval GetRightHandRange()
        => RightHand.First().GetIntervalTo(RightHand.Last());

    IKeyboardChord ITransposable<IInterval, IKeyboardChord>.Transpose(
        IInterval interval)
        => Transpose(interval);

    /// <summary>
    /// Each hand is transposed on its own, so no pitch moves to the other hand.
    /// </summary>
    new IKeyboardChord Transpose(
        IInterval interval)
        => KeyboardChord.New(
            LeftHand.Select(p => p.Transpose(interval)),
            RightHand.Select(p => p.Transpose(interval)));

    /// <summary>
    /// The reference is the chord's Bass.
    /// </summary>
    IRelativeKeyboardChord RelativelyToBass()
        => RelativelyTo(Bass);
    /// <summary>
    /// Both hands are measured from the same reference pitch but kept as separate lists, so the
    /// relative chord keeps the split.
    /// </summary>
    IRelativeKeyboardChord RelativelyTo(
        IPitch pitch)
        => RelativeKeyboardChord.New(
            LeftHand.Select(pitch.GetIntervalTo),
            RightHand.Select(pitch.GetIntervalTo));

    /// <summary>
    /// Any null handling for other is left to the shared comparer.
    /// </summary>
    int IComparable<IKeyboardChord>.CompareTo(
        IKeyboardChord? other)
        => KeyboardChordComparer.Instance.Compare(this, other);
    bool IEquatable<IKeyboardChord>.Equals(
        IKeyboardChord? other)
        => KeyboardChordEqualityComparer.Instance.Equals(this, other);

    #endregion
}

/// <summary>
/// Supplies pitch-class equality for class-level work, plus equality and ordering for actual
/// pitches, to the shared base.
/// </summary>
public class KeyboardChord :
    ConformableKeyboardChordBase<IPitch, IPitchClass>,
    IKeyboardChord
{
    #region Implemented Properties

    protected override IEqualityComparer<IPitchClass> 
        ClassEqualityComparer 
    { get; } 
        = PitchClassEqualityComparer.Instance;
    protected override IEqualityComparer<IPitch> 
        ToneEqualityComparer { get; } 
        = PitchEqualityComparer.Instance;
    protected override IComparer<IPitch> ToneComparer
    { get; }
        = PitchComparer.Instance;

    #endregion

    #region Constructors

    /// <summary>
    /// Private, so instances are made through New.
    /// </summary>
    private KeyboardChord(
        IEnumerable<IPitch> leftHand,
        IEnumerable<IPitch> rightHand) : base(leftHand, rightHand)
    {
    }

    #endregion

    #region Factories

    public static IKeyboardChord New(
        IEnumerable<IPitch> leftHand,
        IEnumerable<IPitch> rightHand)
        => new KeyboardChord(leftHand, rightHand);

    #endregion
}

/// <summary>
/// Instance-level comparer for keyboard chords, if you need
/// one supplied to a key. For most comparison/sorting tasks, you should
/// use the provided static instances instead.
/// </summary>
public class KeyboardChordComparer() : KeyboardChordComparerBase<
        IKeyboardChord,
        IPitch>
{
    #region Implemented Properties

    /// <summary>
    /// Orders actual pitches, not pitch classes, for the base comparer.
    /// </summary>
    protected override IComparer<IPitch> _pitchComparer
    { get; }
        = PitchComparer.Instance;

    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IKeyboardChord.CompareTo uses.
    /// </summary>
    public static readonly KeyboardChordComparer Instance = new();

    #endregion
}

/*
 * Defines an interval-based keyboard chord split into left-hand and right-hand lists, with its
 * class and comparers. Every transforming method maps both hands with one operation and rebuilds
 * the chord from the two mapped lists, so no tone moves between hands. The class only supplies
 * interval and interval-class comparers to its base. Ordering and equality go to singleton
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IRelativeKeyboardChord :
      IRelativeChord
    , IKeyboardChord<IInterval>
    , ITransposable<IInterval, IRelativeKeyboardChord>
    , IComparable<IRelativeKeyboardChord>
    , IEquatable<IRelativeKeyboardChord>
{
    /// <summary>
    /// Both hand lists are re-exposed through the IKeyboardChord cast, so this interface has single
    /// interval-typed members.
    /// </summary>
    new IReadOnlyList<IInterval> LeftHand => ((IKeyboardChord<IInterval>)this).LeftHand;
    new IReadOnlyList<IInterval> RightHand => ((IKeyboardChord<IInterval>)this).RightHand;

    /// <summary>
    /// Measures from the first to the last stored entry, so it spans the hand only if the list is
    /// ordered low to high. An empty hand makes First throw InvalidOperationException.
    /// </summary>
    IInterval GetLeftHandRange()
        => LeftHand.First().GetIntervalTo(LeftHand.Last());

    IInterval GetRightHandRange()
        => RightHand.First().GetIntervalTo(RightHand.Last());

    new IRelativeKeyboardChord Transpose(IInterval interval)
        => RelativeKeyboardChord.New(
            LeftHand.Select(i => i.Transpose(interval)),
            RightHand.Select(i => i.Transpose(interval)));

    IRelativeKeyboardChord ITransposable<IInterval, IRelativeKeyboardChord>.Transpose(IInterval interval)
        => Transpose(interval);

    new IKeyboardChord AbsolutelyFrom(IPitch pitch)
        => KeyboardChord.New(
            LeftHand.Select(pitch.Transpose),
            RightHand.Select(pitch.Transpose));

    new IRelativeKeyboardChord RelativelyToBass()
        => RelativelyTo(Bass);

    /// <summary>
    /// Each tone in both hands becomes its interval from the given reference. RelativelyToBass uses
    /// the inherited Bass as that reference.
    /// </summary>
    IRelativeKeyboardChord RelativelyTo(IInterval interval)
        => RelativeKeyboardChord.New(
            LeftHand.Select(interval.GetIntervalTo),
            RightHand.Select(interval.GetIntervalTo));

    int IComparable<IRelativeKeyboardChord>.CompareTo(IRelativeKeyboardChord? other)
        => RelativeKeyboardChordComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeKeyboardChord>.Equals(IRelativeKeyboardChord other)
        => RelativeKeyboardChordEqualityComparer.Instance.Equals(this, other);
}

public class RelativeKeyboardChord : ConformableKeyboardChordBase<IInterval, IIntervalClass>, IRelativeKeyboardChord
{
    /// <summary>
    /// Class comparison uses interval classes while tone comparison uses full intervals, so the
    /// base gets both kinds.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass> ClassEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IInterval> ToneEqualityComparer => IntervalEqualityComparer.Instance;
    protected override IComparer<IInterval> ToneComparer => IntervalComparer.Instance;

    public static IRelativeKeyboardChord New(
        IEnumerable<IInterval> leftHand,
        IEnumerable<IInterval> rightHand)
    {
        return new RelativeKeyboardChord(leftHand, rightHand);
    }

    private RelativeKeyboardChord(IEnumerable<IInterval> leftHand, IEnumerable<IInterval> rightHand)
        : base(leftHand, rightHand) { }
}

public class RelativeKeyboardChordComparer : KeyboardChordComparerBase<IRelativeKeyboardChord, IInterval>
{
    protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;

    public static readonly RelativeKeyboardChordComparer Instance = new RelativeKeyboardChordComparer();
}

public class RelativeKeyboardChordEqualityComparer : KeyboardChordEqualityComparerBase<IRelativeKeyboardChord, IInterval>
{
    /// <summary>
    /// Only an equality comparer is supplied here, unlike the chord-class equality comparers, which
    /// also pass an ordering comparer.
    /// </summary>
    protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;

    public static readonly RelativeKeyboardChordEqualityComparer Instance = new RelativeKeyboardChordEqualityComparer();
}

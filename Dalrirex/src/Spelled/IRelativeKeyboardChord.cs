/*
 * Defines a relative keyboard chord whose left and right hands are lists of spelled intervals. The
 * many inherited hand and range views are all routed to the single
 * `Common.IKeyboardChord<IInterval<TEdo>>` pair that the implementing type supplies. The interface
 * also gives default transposition, conversion to absolute pitches and re-basing, each of which
 * builds a new chord through a factory.
 */
using Dalrirex.Continuous;
using Dalrirex.Core;


namespace Dalrirex.Spelled
{
    public interface IRelativeKeyboardChord<TEdo> : Enharmonic.IRelativeKeyboardChord<TEdo>, Spelling.IRelativeKeyboardChord, Generic.IRelativeKeyboardChord, Continuous.IRelativeKeyboardChord,
                                                    IRelativeChord<TEdo>, Common.IKeyboardChord<IInterval<TEdo>>, Common.ITransposable<IInterval<TEdo>, IRelativeKeyboardChord<TEdo>>,
                                                    IComparable<IRelativeKeyboardChord<TEdo>>, IEquatable<IRelativeKeyboardChord<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Each inherited hand view returns the spelled list itself through `IReadOnlyList`
        /// covariance, so every view sees the same elements without copying.
        /// </summary>
        IReadOnlyList<Continuous.IInterval>       Common.IKeyboardChord<Continuous.IInterval>.LeftHand        => LeftHand;
        IReadOnlyList<Enharmonic.IInterval<TEdo>> Common.IKeyboardChord<Enharmonic.IInterval<TEdo>>.LeftHand  => LeftHand;
        IReadOnlyList<Spelling.IInterval>         Common.IKeyboardChord<Spelling.IInterval>.LeftHand          => LeftHand;
        IReadOnlyList<Continuous.IInterval>       Common.IKeyboardChord<Continuous.IInterval>.RightHand       => RightHand;
        IReadOnlyList<Enharmonic.IInterval<TEdo>> Common.IKeyboardChord<Enharmonic.IInterval<TEdo>>.RightHand => RightHand;
        IReadOnlyList<Spelling.IInterval>         Common.IKeyboardChord<Spelling.IInterval>.RightHand         => RightHand;

        /// <summary>
        /// The cast to the `Common` view is required because a bare `LeftHand` here would bind to
        /// this `new` member and recurse.
        /// </summary>
        new IReadOnlyList<IInterval<TEdo>>     LeftHand  => ((Common.IKeyboardChord<IInterval<TEdo>>)this).LeftHand;
        new IReadOnlyList<IInterval<TEdo>>     RightHand => ((Common.IKeyboardChord<IInterval<TEdo>>)this).RightHand;
        /// <summary>
        /// The range runs from the list's first element to its last, so it depends on list order.
        /// An empty hand makes `First()` throw `InvalidOperationException`.
        /// </summary>
        new IInterval<TEdo>                    GetLeftHandRange() => LeftHand.First().GetIntervalTo(LeftHand.Last());
        new IInterval<TEdo>                    GetRightHandRange() => RightHand.First().GetIntervalTo(RightHand.Last());

        IRelativeKeyboardChord<TEdo> Common.ITransposable<IInterval<TEdo>, IRelativeKeyboardChord<TEdo>>.Transpose(IInterval<TEdo> interval)
            => Transpose(interval);

        /// <summary>
        /// Both hands are shifted by the same interval, so the spacing between notes is kept.
        /// </summary>
        new IRelativeKeyboardChord<TEdo> Transpose(IInterval<TEdo> interval)
            => RelativeKeyboardChord<TEdo>.New(LeftHand.Select(i => i.Transpose(interval)), RightHand.Select(i => i.Transpose(interval)));

        /// <summary>
        /// Each interval is applied to `pitch`, which turns the relative chord into pitches.
        /// </summary>
        new IKeyboardChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch)
            => KeyboardChord<TEdo>.New(LeftHand.Select(pitch.Transpose), RightHand.Select(pitch.Transpose));

        new IRelativeKeyboardChord<TEdo> RelativelyToBass()
            => RelativelyTo(Bass);

        /// <summary>
        /// Each note is replaced by the interval from `interval` to that note.
        /// </summary>
        new IRelativeKeyboardChord<TEdo> RelativelyTo(IInterval<TEdo> interval)
            => RelativeKeyboardChord<TEdo>.New(LeftHand.Select(interval.GetIntervalTo), RightHand.Select(interval.GetIntervalTo));
            
        //Equality
        int IComparable<IRelativeKeyboardChord<TEdo>>.CompareTo(IRelativeKeyboardChord<TEdo>? other) => RelativeKeyboardChordComparer    <TEdo>.Instance.Compare(this, other);
        /// <summary>
        /// Ordering and equality both use shared singleton comparers.
        /// </summary>
        bool IEquatable<IRelativeKeyboardChord<TEdo>>.Equals(IRelativeKeyboardChord<TEdo>? other)    => RelativeKeyboardChordEqualityComparer<TEdo>.Instance.Equals (this, other);
    }
}

/*
 * Represents an enharmonic chord split into left-hand and right-hand pitches, built on the shared
 * conformable keyboard chord base with pitch and pitch-class comparers. The interface exposes both
 * hands under the generic and the continuous pitch views, measures each hand's span, transposes,
 * and re-expresses the chord as intervals from its bass or any pitch. Every operation keeps the
 * two hands apart and rebuilds through KeyboardChord.New or RelativeKeyboardChord.New. Ordering
 * and equality go through the keyboard chord singleton comparers.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public interface IKeyboardChord<TEdo> : IChord<TEdo>, Dalrirex.Continuous.IKeyboardChord, Dalrirex.Common.IKeyboardChord<IPitch<TEdo>>,
    ITransposable<IInterval<TEdo>, IKeyboardChord<TEdo>>, IComparable<IKeyboardChord<TEdo>>, IEquatable<IKeyboardChord<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Returns the typed hand, which IReadOnlyList covariance lets stand in for a list of
    /// continuous pitches.
    /// </summary>
    IReadOnlyList<Dalrirex.Continuous.IPitch> Dalrirex.Common.IKeyboardChord<Dalrirex.Continuous.IPitch>.LeftHand => LeftHand;
    /// <summary>
    /// The cast reaches the generic interface's LeftHand; reading LeftHand directly here would call
    /// this property again without end.
    /// </summary>
    public new IReadOnlyList<IPitch<TEdo>> LeftHand => ((Dalrirex.Common.IKeyboardChord<IPitch<TEdo>>)this).LeftHand;

    IReadOnlyList<Dalrirex.Continuous.IPitch> Dalrirex.Common.IKeyboardChord<Dalrirex.Continuous.IPitch>.RightHand => RightHand;
    public new IReadOnlyList<IPitch<TEdo>> RightHand => ((Dalrirex.Common.IKeyboardChord<IPitch<TEdo>>)this).RightHand;

    /// <summary>
    /// Measures from the first to the last pitch as stored in each hand; an empty hand makes First
    /// throw.
    /// </summary>
    public IInterval<TEdo> GetLeftHandRange() => LeftHand.First().GetIntervalTo(LeftHand.Last());
    public IInterval<TEdo> GetRightHandRange() => RightHand.First().GetIntervalTo(RightHand.Last());

    IKeyboardChord<TEdo> ITransposable<IInterval<TEdo>, IKeyboardChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Each hand is transposed separately, so pitches keep their hand, and New rebuilds and
    /// revalidates the chord.
    /// </summary>
    public new IKeyboardChord<TEdo> Transpose(IInterval<TEdo> interval) => KeyboardChord<TEdo>.New(
        LeftHand.Select(p => p.Transpose(interval)), 
        RightHand.Select(p => p.Transpose(interval))
    );

    /// <summary>
    /// The cast selects IChord's Bass among the inherited members of that name.
    /// </summary>
    public IRelativeKeyboardChord<TEdo> RelativelyToBass() => RelativelyTo(((IChord<TEdo>)this).Bass);
    /// <summary>
    /// Each pitch becomes the interval from the given pitch to it, still split by hand.
    /// </summary>
    public IRelativeKeyboardChord<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeKeyboardChord<TEdo>.New(
        LeftHand.Select(pitch.GetIntervalTo), 
        RightHand.Select(pitch.GetIntervalTo)
    );

    int IComparable<IKeyboardChord<TEdo>>.CompareTo(IKeyboardChord<TEdo>? other) => KeyboardChordComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IKeyboardChord<TEdo>>.Equals(IKeyboardChord<TEdo>? other) => KeyboardChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class KeyboardChord<TEdo> : ConformableKeyboardChordBase<IPitch<TEdo>, IPitchClass<TEdo>>, IKeyboardChord<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IPitch<TEdo>> ToneEqualityComparer => PitchEqualityComparer<TEdo>.Instance;

    protected override IComparer<IPitch<TEdo>> ToneComparer => PitchComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IKeyboardChord<TEdo> New(
        IEnumerable<IPitch<TEdo>> leftHand, 
        IEnumerable<IPitch<TEdo>> rightHand
    ) => new KeyboardChord<TEdo>(leftHand, rightHand);

    private KeyboardChord(
        IEnumerable<IPitch<TEdo>> leftHand,
        IEnumerable<IPitch<TEdo>> rightHand
    ) : base(leftHand, rightHand)
    {
        // Runs after the base constructor has taken both hands, so ToneClasses is read from the
        // finished base state.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
}

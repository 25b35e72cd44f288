/*
 * Models a chord as a set of pitch classes plus a bass known only as a pitch class and a soprano
 * fixed as a concrete pitch, all in one TEdo system. The interface carries the behaviour as
 * default methods, and each change builds a new object through ChordClassBSx.New instead of
 * altering the current one. The class plugs pitch-class comparers into ChordClassBase, stores the
 * tones, bass class and soprano, and computes EquivalenceRatio from the tones. Ordering and
 * equality go to the singleton comparer classes at the end, which hand pitch-level comparers to
 * shared base logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Enharmonic;

public interface IChordClassBSx<TEdo> : IChordClassBS<TEdo>, Common.IChordClassBSx<IPitch<TEdo>, IPitchClass<TEdo>>,
    ITransposable<IInterval<TEdo>, IChordClassBSx<TEdo>>, IComparable<IChordClassBSx<TEdo>>, IEquatable<IChordClassBSx<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Forwards to the hiding Transpose below, so calls through either interface run the same code.
    /// </summary>
    IChordClassBSx<TEdo> ITransposable<IInterval<TEdo>, IChordClassBSx<TEdo>>.Transpose(IInterval<TEdo> interval) =>
        Transpose(interval);
    /// <summary>
    /// Tones and bass class move by the interval's class form, while the soprano moves by the full
    /// interval and so keeps its register; the cast throws InvalidCastException unless the interval
    /// object also implements IIntervalClass&lt;TEdo&gt;.
    /// </summary>
    new IChordClassBSx<TEdo> Transpose(IInterval<TEdo> interval) =>
        ChordClassBSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose((IIntervalClass<TEdo>)interval)),
            ((IChordClassB<TEdo>)this).BassClass.Transpose((IIntervalClass<TEdo>)interval),
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano.Transpose(interval)
        );
    /// <summary>
    /// Only the bass class is replaced; the tone classes and soprano are passed into a fresh
    /// instance unchanged.
    /// </summary>
    new IChordClassBSx<TEdo> SetBass(IPitchClass<TEdo> bass) =>
        ChordClassBSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses,
            bass,
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano
        );
    new IChordClassBSx<TEdo> SetSoprano(IPitch<TEdo> soprano) =>
        ChordClassBSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses,
            ((IChordClassB<TEdo>)this).BassClass,
            soprano
        );
    /// <summary>
    /// Goes through the shared comparer singleton, so CompareTo and
    /// ChordClassBSxComparer.Instance.Compare always give the same result.
    /// </summary>
    int IComparable<IChordClassBSx<TEdo>>.CompareTo(IChordClassBSx<TEdo> other) =>
        ChordClassBSxComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordClassBSx<TEdo>>.Equals(IChordClassBSx<TEdo> other) =>
        ChordClassBSxEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ChordClassBSx<TEdo>
    : ChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>,
      IChordClassBSx<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// These overrides tell the base how to match tones and intervals and how to order tones, all
    /// at pitch-class level.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Never given by callers; the constructor derives it from the tones.
    /// </summary>
    public Fraction EquivalenceRatio { get; }

    public static IChordClassBSx<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bass,
        IPitch<TEdo> soprano
    ) => new ChordClassBSx<TEdo>(tones, bass, soprano);

    /// <summary>
    /// The bass class and soprano fill their base slots and the other slots stay null, so this
    /// chord has no bass pitch; the tones sequence is passed to the base and then read again to get
    /// EquivalenceRatio.
    /// </summary>
    private ChordClassBSx(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass,
        IPitch<TEdo> soprano
    ) : base(tones, null, bassClass, null, null, soprano)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IPitchClass<TEdo>>(tones);
    }

    // Explicit implementations for ambiguous properties
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;
    /// <summary>
    /// Several inherited interfaces declare these members, so each explicit version returns the
    /// single base value and every view of the object agrees.
    /// </summary>
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;
    IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => base.Soprano;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;
}

/// <summary>
/// Supplies pitch and pitch-class orderings to the shared base comparison; Instance is the object
/// that CompareTo uses.
/// </summary>
public class ChordClassBSxComparer<TEdo>
    : ChordClassBSxComparerBase<IChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

    public static readonly ChordClassBSxComparer<TEdo> Instance = new();
}

/// <summary>
/// Beside the two equality comparers, the base also needs a pitch-class ordering, supplied here.
/// </summary>
public class ChordClassBSxEqualityComparer<TEdo>
    : ChordClassBSxEqualityComparerBase<IChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

    public static readonly ChordClassBSxEqualityComparer<TEdo> Instance = new();
}

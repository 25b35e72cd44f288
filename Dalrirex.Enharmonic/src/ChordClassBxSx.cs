/*
 * Models a chord whose tones are pitch classes but whose bass and soprano are both concrete
 * pitches, in one TEdo system. It extends the variant that keeps only a bass class, and its
 * default methods return a new object built through ChordClassBxSx.New. The class puts the bass
 * pitch and soprano into ChordClassBase and derives EquivalenceRatio from the tones. Comparison
 * and equality go to the two singleton comparers at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Enharmonic;

public interface IChordClassBxSx<TEdo> : IChordClassBSx<TEdo>, Common.IChordClassBxSx<IPitch<TEdo>, IPitchClass<TEdo>>,
    ITransposable<IInterval<TEdo>, IChordClassBxSx<TEdo>>, IComparable<IChordClassBxSx<TEdo>>, IEquatable<IChordClassBxSx<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Sends the generic Transpose to the hiding version, so both interfaces share one
    /// implementation.
    /// </summary>
    IChordClassBxSx<TEdo> ITransposable<IInterval<TEdo>, IChordClassBxSx<TEdo>>.Transpose(IInterval<TEdo> interval) =>
        Transpose(interval);
    /// <summary>
    /// Unlike the bass-class variant, the bass here moves by the full interval like the soprano, so
    /// both keep their octave position; only the tone classes use the interval-class cast, which
    /// throws if the interval does not implement IIntervalClass&lt;TEdo&gt;.
    /// </summary>
    new IChordClassBxSx<TEdo> Transpose(IInterval<TEdo> interval) =>
        ChordClassBxSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose((IIntervalClass<TEdo>)interval)),
            ((IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>)this).Bass.Transpose(interval),
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano.Transpose(interval)
        );
    /// <summary>
    /// Takes a whole pitch; the SetBass inherited from IChordClassBSx, which takes a pitch class,
    /// still returns a ChordClassBSx and not this type.
    /// </summary>
    new IChordClassBxSx<TEdo> SetBass(IPitch<TEdo> bass) =>
        ChordClassBxSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses,
            bass,
            ((IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>)this).Soprano
        );
    /// <summary>
    /// Keeps the tones and the bass pitch and replaces only the soprano.
    /// </summary>
    new IChordClassBxSx<TEdo> SetSoprano(IPitch<TEdo> soprano) =>
        ChordClassBxSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses,
            ((IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>)this).Bass,
            soprano
        );
    /// <summary>
    /// Both members use singleton comparers, so ordering and equality match what the comparer
    /// classes give directly.
    /// </summary>
    int IComparable<IChordClassBxSx<TEdo>>.CompareTo(IChordClassBxSx<TEdo> other) =>
        ChordClassBxSxComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordClassBxSx<TEdo>>.Equals(IChordClassBxSx<TEdo> other) =>
        ChordClassBxSxEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ChordClassBxSx<TEdo>
    : ChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>,
      IChordClassBxSx<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The base uses these to match tones and intervals and to order tones by pitch class.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Calculated from the tones in the constructor and not taken from callers.
    /// </summary>
    public Fraction EquivalenceRatio { get; }

    public static IChordClassBxSx<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitch<TEdo> bass,
        IPitch<TEdo> soprano
    ) => new ChordClassBxSx<TEdo>(tones, bass, soprano);

    /// <summary>
    /// The bass pitch goes into the fifth base slot and the bass-class slot stays null, so the
    /// BassClass members below read a value held by the base rather than one passed in.
    /// </summary>
    private ChordClassBxSx(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitch<TEdo> bass,
        IPitch<TEdo> soprano
    ) : base(tones, null, null, null, bass, soprano)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IPitchClass<TEdo>>(tones);
    }

    // Explicit implementations for ambiguous properties
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;
    /// <summary>
    /// Each interface view of Soprano, Bass and their classes forwards to the base, so all of them
    /// report the same values.
    /// </summary>
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
    IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => base.Soprano;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;
    IPitch<TEdo> IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>.Bass => base.Bass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;
}

/// <summary>
/// Gives the base comparison a pitch comparer for bass and soprano and a pitch-class comparer for
/// the tones.
/// </summary>
public class ChordClassBxSxComparer<TEdo>
    : ChordClassBxSxComparerBase<IChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

    public static readonly ChordClassBxSxComparer<TEdo> Instance = new();
}

/// <summary>
/// Equality needs a pitch-class ordering as well as equality comparers, so all three are supplied.
/// </summary>
public class ChordClassBxSxEqualityComparer<TEdo>
    : ChordClassBxSxEqualityComparerBase<IChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

    public static readonly ChordClassBxSxEqualityComparer<TEdo> Instance = new();
}

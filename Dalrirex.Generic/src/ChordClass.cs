/*
 * Defines chords made of pitch classes, first without and then with a fixed bass class. The
 * interfaces supply default members that build new chords, and they compare chords through shared
 * singleton comparers. Each concrete class is created only through its static New factory, which
 * forwards the tone classes, and for ChordClassB the bass, to ChordClassBase. Transposition,
 * relative views and the Set methods never alter a chord; each returns a fresh instance built from
 * the same tone classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

/* Chord Class */
public interface IChordClass: IChordClass<IPitchClass>,
    ITransposable<IIntervalClass, IChordClass>, IComparable<IChordClass>, IEquatable<IChordClass>
{
    // IChordClass Interface Implementation
    new IReadOnlyCollection<IPitchClass> ToneClasses => ((IChordClass<IPitchClass>)this).ToneClasses;
    /// <summary>
    /// Membership goes by PitchClassEqualityComparer over a linear scan, so an equal but separate
    /// pitch class instance still counts as contained.
    /// </summary>
    bool IChordClass<IPitchClass>.Contains(IPitchClass pitchClass) =>
        ToneClasses.Any(t => PitchClassEqualityComparer.Instance.Equals(t, pitchClass));

    // ITransposable<IIntervalClass, IChordClass>
    IChordClass ITransposable<IIntervalClass, IChordClass>.Transpose(IIntervalClass interval) => Transpose(interval);
    /// <summary>
    /// The explicit ITransposable implementation above forwards here, so both views of the chord
    /// transpose the same way. Each tone class is shifted by the interval into a new ChordClass.
    /// </summary>
    public new IChordClass Transpose(IIntervalClass interval) => ChordClass.New(ToneClasses.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Each interval runs from the given pitch class to a tone class, in the order ToneClasses
    /// yields them.
    /// </summary>
    public IRelativeChordClass RelativelyTo(IPitchClass pitch) => RelativeChordClass.New(
        ToneClasses.Select(pitch.GetIntervalTo)
    );

    // IInput
    public IChordClassR SetRoot(IPitchClass root) => ChordClassR.New(ToneClasses, root);
    /// <summary>
    /// The tone classes are copied along unchanged, and the bass is simply added beside them.
    /// </summary>
    public IChordClassB SetBass(IPitchClass bass) => ChordClassB.New(ToneClasses, bass);
    public IChordClassS SetSoprano(IPitchClass soprano) => ChordClassS.New(ToneClasses, soprano);

    // IComparable Interface Implementation
    int IComparable<IChordClass>.CompareTo(IChordClass? other) =>
        ChordClassComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IChordClass>.Equals(IChordClass? other) =>
        ChordClassEqualityComparer.Instance.Equals(this, other);
}

public class ChordClass : ChordClassBase<IPitchClass, IIntervalClass>, IChordClass {
    public static IChordClass New(IEnumerable<IPitchClass> tones) => new ChordClass(tones);
    /// <summary>
    /// The chord carries no root, bass or soprano, so the three extra base slots stay null.
    /// </summary>
    private ChordClass(IEnumerable<IPitchClass> tones) : base(tones, null, null, null) { }

    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;
    /// <summary>
    /// The base receives interval equality as well as tone equality and ordering, so these three
    /// must agree on what counts as the same class.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;
}

public class ChordClassComparer : ChordClassComparerBase<IChordClass, IPitchClass> {
    public static readonly ChordClassComparer Instance = new();
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Equality is given an ordering comparer as well as an equality comparer for pitch classes.
/// </summary>
public class ChordClassEqualityComparer : ChordClassEqualityComparerBase<IChordClass, IPitchClass> {
    public static readonly ChordClassEqualityComparer Instance = new();
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/* Chord Class with Bass */
public interface IChordClassB : IChordClass, IChordClassB<IPitchClass>,
    ITransposable<IIntervalClass, IChordClassB>, IComparable<IChordClassB>, IEquatable<IChordClassB>
{
    // IGetBassClass Interface Implementation
    public IPitchClass BassClass => ((IGetBassClass<IPitchClass>)this).BassClass;

    // ITransposable<IIntervalClass, IChordClassB>
    IChordClassB ITransposable<IIntervalClass, IChordClassB>.Transpose(IIntervalClass interval) => Transpose(interval);
    /// <summary>
    /// The bass is transposed by the same interval as the tones, so it stays in the same relation
    /// to them.
    /// </summary>
    public new IChordClassB Transpose(IIntervalClass interval) => ChordClassB.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval)
        );

    public IRelativeChordClassB RelativelyToBass() => RelativelyTo(BassClass);
    /// <summary>
    /// The bass is stored as an interval from the given pitch class, in the same direction as the
    /// tone intervals.
    /// </summary>
    public IRelativeChordClassB RelativelyTo(IPitchClass pitch) => RelativeChordClassB.New(
        ToneClasses.Select(pitch.GetIntervalTo),
        pitch.GetIntervalTo(BassClass)
    );

    // IInput
    public IChordClassRB SetRoot(IPitchClass root) => ChordClassRB.New(ToneClasses, BassClass, root);
    /// <summary>
    /// The bass class is carried into the new chord together with the tone classes.
    /// </summary>
    public IChordClassBS SetSoprano(IPitchClass soprano) => 
        ChordClassBS.New(ToneClasses, BassClass, soprano);

    // IComparable Interface Implementation
    int IComparable<IChordClassB>.CompareTo(IChordClassB? other) =>
        ChordClassBComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IChordClassB>.Equals(IChordClassB? other) =>
        ChordClassBEqualityComparer.Instance.Equals(this, other);
}

public class ChordClassB : ChordClassBase<IPitchClass, IIntervalClass>, IChordClassB {
    public static IChordClassB New(IEnumerable<IPitchClass> tones, IPitchClass bass) =>
        new ChordClassB(tones, bass);

    /// <summary>
    /// The bass goes into the third base slot, and root and soprano stay null.
    /// </summary>
    private ChordClassB(IEnumerable<IPitchClass> tones, IPitchClass bass) :
        base(tones, null, bass, null) { }

    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

    /// <summary>
    /// Both explicit implementations read the bass the base stored, so BassClass gives the
    /// constructor's value whether it is read through IChordClassB or IGetBassClass.
    /// </summary>
    IPitchClass IChordClassB.BassClass => base.BassClass;
    IPitchClass IGetBassClass<IPitchClass>.BassClass => base.BassClass;
}


/// <summary>
/// Orders bass-aware chords, using PitchClassComparer for the pitch classes.
/// </summary>
public class ChordClassBComparer : ChordClassBComparerBase<IChordClassB, IPitchClass> {
    public static readonly ChordClassBComparer Instance = new();
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Equality for bass-aware chords uses the same pair of pitch-class comparers as
/// ChordClassEqualityComparer.
/// </summary>
public class ChordClassBEqualityComparer : ChordClassBEqualityComparerBase<IChordClassB, IPitchClass> {
    public static readonly ChordClassBEqualityComparer Instance = new();
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

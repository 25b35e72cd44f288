/*
 * Models a pitch-class chord that records a bass class and a soprano class but no root. The
 * interface's default methods do the work: each one builds a new chord through ChordClassBS.New
 * instead of changing the current one. Transposing shifts every tone class, the bass and the
 * soprano by the same interval class. The relative forms turn each class into its interval from a
 * reference class. Ordering and equality go to shared singleton comparers, and the concrete class
 * only supplies pitch-class comparers and passes a null root to the shared base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IChordClassBS : 
    IChordClassB,
    IChordClassS,
    IChordClassBS<IPitchClass>,
    ITransposable<IIntervalClass, IChordClassBS>, IComparable<IChordClassBS>, IEquatable<IChordClassBS>
{
    #region Implemented Methods

    /// <summary>
    /// Routes the generic ITransposable call to the typed Transpose below, so both paths give the
    /// same result.
    /// </summary>
    IChordClassBS ITransposable<IIntervalClass, IChordClassBS>.Transpose(
        IIntervalClass interval)
        => Transpose(interval);

    /// <summary>
    /// Moving the bass and soprano by the same interval as the tones keeps their places in the
    /// chord. The Select is deferred, so each tone's Transpose runs only when the sequence is
    /// enumerated.
    /// </summary>
    new IChordClassBS Transpose(
        IIntervalClass interval)
        => ChordClassBS.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval),
            SopranoClass.Transpose(interval));

    /// <summary>
    /// The reference is the chord's own bass, so the bass itself is measured from itself.
    /// </summary>
    public IRelativeChordClassBS RelativelyToBass()
        => RelativelyTo(BassClass);
    public IRelativeChordClassBS RelativelyToSoprano()
        => RelativelyTo(SopranoClass);
    /// <summary>
    /// Each class becomes pitch.GetIntervalTo(class), measured from the reference to the tone. Bass
    /// and soprano are converted the same way so they stay matched to the converted tones.
    /// </summary>
    public IRelativeChordClassBS RelativelyTo(
        IPitchClass pitch)
        => RelativeChordClassBS.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(BassClass),
            pitch.GetIntervalTo(SopranoClass));

    /// <summary>
    /// Keeps the tones and soprano. The new bass is passed through as given and is not checked
    /// against the tones here.
    /// </summary>
    public IChordClassBS SetBass(
        IPitchClass bass)
        => ChordClassBS.New(ToneClasses, bass, SopranoClass);
    public IChordClassBS SetSoprano(
        IPitchClass soprano)
        => ChordClassBS.New(ToneClasses, BassClass, soprano);

    /// <summary>
    /// Any null handling for other is left to the shared comparer.
    /// </summary>
    int IComparable<IChordClassBS>.CompareTo(
        IChordClassBS? other)
        => ChordClassBSComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassBS>.Equals(
        IChordClassBS? other)
        => ChordClassBSEqualityComparer.Instance.Equals(this, other);

    #endregion
}

/// <summary>
/// Concrete bass-and-soprano chord. The root is always passed to the base as null.
/// </summary>
public class ChordClassBS : ChordClassBase<IPitchClass, IIntervalClass>,
        IChordClassBS
{
    #region Implemented Properties

    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer 
    { get; } 
        = PitchClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer 
    { get; } 
        = IntervalClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> Comparer
    { get; }
        = PitchClassComparer.Instance;
    IPitchClass IChordClassB.BassClass => BassClass;
    IPitchClass IChordClassS.SopranoClass => SopranoClass;
    IPitchClass IGetBassClass<IPitchClass>.BassClass => BassClass;
    IPitchClass IGetSopranoClass<IPitchClass>.SopranoClass => SopranoClass;

    #endregion

    #region Constructors

    /// <summary>
    /// Private, so instances are made through New, which returns the interface type.
    /// </summary>
    private ChordClassBS(
        IEnumerable<IPitchClass> tones,
        IPitchClass bass,
        IPitchClass soprano) : base(
            tones,
            root: null,
            bass,
            soprano)
    {
    }

    #endregion

    #region Factories
    
    public static IChordClassBS New(
        IEnumerable<IPitchClass> tones,
        IPitchClass bass,
        IPitchClass soprano)
        => new ChordClassBS(tones, bass, soprano);
    
    #endregion
}

/// <summary>
/// Instance-level comparer for pitch-class chords, if you need
/// one supplied to a key. For most comparison/sorting tasks, you should
/// use the provided static instances instead.
/// </summary>
public class ChordClassBSComparer() : ChordClassBSComparerBase<
        IChordClassBS,
        IPitchClass>
{
    #region Implemented Properties

    /// <summary>
    /// Pitch-class ordering the base comparer uses when it compares two chords.
    /// </summary>
    protected override IComparer<IPitchClass> _pitchComparer
    { get; }
        = PitchClassComparer.Instance;

    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IChordClassBS.CompareTo uses.
    /// </summary>
    public static readonly ChordClassBSComparer Instance
        = new();
    
    #endregion
}
/// <summary>
/// Needs an ordering comparer as well as an equality comparer, both supplied below.
/// </summary>
public class ChordClassBSEqualityComparer() : ChordClassBSEqualityComparerBase<
        IChordClassBS,
        IPitchClass>
{
    #region Implemented Properties

    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer
    { get; }
        = PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer
    { get; }
        = PitchClassComparer.Instance;
    
    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IChordClassBS.Equals uses.
    /// </summary>
    public static readonly ChordClassBSEqualityComparer Instance
        = new();

    #endregion
}

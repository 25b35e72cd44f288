/*
 * Models a pitch-class chord that records only a soprano class. Transposing shifts every tone
 * class and the soprano by one interval class. RelativelyTo turns each class into its interval
 * from a reference class. SetBass moves up to the bass-and-soprano type and keeps the soprano.
 * Ordering and equality go to singleton comparers that use pitch-class ordering and equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IChordClassS :
    IChordClass,
    IChordClassS<IPitchClass>,
    ITransposable<IIntervalClass, IChordClassS>, IComparable<IChordClassS>, IEquatable<IChordClassS>
{
    #region Implemented Properties

    /// <summary>
    /// The cast picks the generic IGetSopranoClass member. Reading SopranoClass here would call
    /// this property again.
    /// </summary>
    public new IPitchClass SopranoClass 
        => ((IGetSopranoClass<IPitchClass>)this).SopranoClass;

    #endregion

    #region Implemented Methods

    IChordClassS ITransposable<IIntervalClass, IChordClassS>.Transpose(
        IIntervalClass interval)
        => Transpose(interval);
    /// <summary>
    /// Calls the constructor directly, not ChordClassS.New. New does only that, so the result is
    /// the same.
    /// </summary>
    new IChordClassS Transpose(
        IIntervalClass interval)
        => new ChordClassS(
            ToneClasses.Select(p => p.Transpose(interval)),
            SopranoClass.Transpose(interval));
    /// <summary>
    /// Measures the tones and soprano from the chord's own soprano.
    /// </summary>
    public IRelativeChordClassS RelativelyToSoprano()
        => RelativelyTo(SopranoClass);
    /// <summary>
    /// The soprano is measured from the same reference as the tones, so the two stay matched.
    /// </summary>
    public IRelativeChordClassS RelativelyTo(
        IPitchClass pitch)
        => RelativeChordClassS.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(SopranoClass));
    /// <summary>
    /// Adds a bass and keeps the tones and soprano, so the result is a bass-and-soprano chord.
    /// </summary>
    public IChordClassBS SetBass(
        IPitchClass bass)
        => ChordClassBS.New(ToneClasses, bass, SopranoClass);

    int IComparable<IChordClassS>.CompareTo(
        IChordClassS? other)
        => ChordClassSComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassS>.Equals(
        IChordClassS? other)
        => ChordClassSEqualityComparer.Instance.Equals(this, other);

    #endregion
}

/// <summary>
/// The primary constructor passes null for both root and bass, so only the soprano is stored.
/// </summary>
public class ChordClassS(
    IEnumerable<IPitchClass> tones,
    IPitchClass soprano) : ChordClassBase<IPitchClass, IIntervalClass>(
        tones, null, null, soprano),
        IChordClassS
{
    #region Implemented Properties

    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer 
    { get; } 
        = PitchClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> 
        IntervalEqualityComparer 
    { get; } 
        = IntervalClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> Comparer
    { get; }
        = PitchClassComparer.Instance;
    /// <summary>
    /// Both interface views read the base soprano, so they cannot disagree.
    /// </summary>
    IPitchClass IChordClassS.SopranoClass => base.SopranoClass;
    IPitchClass IGetSopranoClass<IPitchClass>.SopranoClass => base.SopranoClass;

    #endregion

    #region Factories
    
    /// <summary>
    /// Returns the interface type. It does the same thing as the public constructor.
    /// </summary>
    public static IChordClassS New(
        IEnumerable<IPitchClass> tones,
        IPitchClass soprano)
        => new ChordClassS(tones, soprano);
    
    #endregion
}

/// <summary>
/// Instance-level comparer for pitch-class chords, if you need
/// one supplied to a key. For most comparison/sorting tasks, you should
/// use the provided static instances instead.
/// </summary>
public class ChordClassSComparer() : ChordClassSComparerBase<
        IChordClassS,
        IPitchClass>
{
    #region Implemented Properties

    /// <summary>
    /// Pitch-class ordering the base comparer applies.
    /// </summary>
    protected override IComparer<IPitchClass> _pitchComparer
    { get; }
        = PitchClassComparer.Instance;

    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IChordClassS.CompareTo uses.
    /// </summary>
    public static readonly ChordClassSComparer Instance
        = new();

    #endregion
}
public class ChordClassSEqualityComparer() : ChordClassSEqualityComparerBase<
        IChordClassS,
        IPitchClass>
{
    #region Implemented Properties

    /// <summary>
    /// Equality for single pitch classes, used by the base.
    /// </summary>
    protected override IEqualityComparer<IPitchClass> 
        _pitchEqualityComparer
    { get; }
        = PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer
    { get; }
        = PitchClassComparer.Instance;
    
    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IChordClassS.Equals uses.
    /// </summary>
    public static readonly ChordClassSEqualityComparer Instance
        = new();

    #endregion
}

/*
 * Models a pitch-class chord that records both a root and a bass class, joining the root-only and
 * bass-bearing interfaces. Transposing, relating to a reference class, and replacing the root or
 * bass each build a new chord through ChordClassRB.New. New takes its arguments as tones, bass,
 * root, so every call in the interface passes them in that order. Ordering and equality go to
 * singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IChordClassRB : 
    IChordClassR,
    IChordClassB,
    IChordClassRB<IPitchClass>,
    ITransposable<IIntervalClass, IChordClassRB>, IComparable<IChordClassRB>, IEquatable<IChordClassRB>
{
    #region Implemented Methods

    IChordClassRB ITransposable<IIntervalClass, IChordClassRB>.Transpose(
        IIntervalClass interval)
        => Transpose(interval);

    /// <summary>
    /// Bass is passed before root to match New's order. Swapping them would quietly exchange the
    /// two roles.
    /// </summary>
    new IChordClassRB Transpose(
        IIntervalClass interval)
        => ChordClassRB.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval),
            Root.Transpose(interval));

    /// <summary>
    /// Measures the tones, bass and root from the chord's own root.
    /// </summary>
    public IRelativeChordClassRB RelativelyToRoot()
        => RelativelyTo(Root);
    /// <summary>
    /// Same as RelativelyToRoot, but measured from the bass.
    /// </summary>
    public IRelativeChordClassRB RelativelyToBass()
        => RelativelyTo(BassClass);
    /// <summary>
    /// Every position, tones, bass and root, is measured from the same reference, so the relations
    /// between them are kept.
    /// </summary>
    public IRelativeChordClassRB RelativelyTo(
        IPitchClass pitch)
        => RelativeChordClassRB.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(BassClass),
            pitch.GetIntervalTo(Root));

    /// <summary>
    /// Keeps the tones and root. The new bass is not checked against the tones here.
    /// </summary>
    public IChordClassRB SetBass(
        IPitchClass bass)
        => ChordClassRB.New(ToneClasses, bass, Root);
    /// <summary>
    /// Keeps the tones and bass. Only the root is replaced.
    /// </summary>
    public IChordClassRB SetRoot(
        IPitchClass root)
        => ChordClassRB.New(ToneClasses, BassClass, root);

    int IComparable<IChordClassRB>.CompareTo(
        IChordClassRB? other)
        => ChordClassRBComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassRB>.Equals(
        IChordClassRB? other)
        => ChordClassRBEqualityComparer.Instance.Equals(this, other);

    #endregion
}

/// <summary>
/// Unlike the bass-soprano and root-only classes, this primary constructor is public, so the class
/// can be built directly as well as through New. Soprano is always null.
/// </summary>
public class ChordClassRB(
    IEnumerable<IPitchClass> tones,
    IPitchClass bass,
    IPitchClass root) : ChordClassBase<IPitchClass, IIntervalClass>(
        tones,
        root,
        bass,
        soprano: null),
        IChordClassRB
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
    /// <summary>
    /// Each explicit view reads the base value, so the root and the bass look the same through
    /// every interface.
    /// </summary>
    IPitchClass IChordClassR.Root => base.Root;
    IPitchClass IChordClassB.BassClass => base.BassClass;
    IPitchClass IGetRoot<IPitchClass>.Root => base.Root;
    IPitchClass IGetBassClass<IPitchClass>.BassClass => base.BassClass;

    #endregion

    #region Factories

    /// <summary>
    /// Returns the interface type. The bassClass argument is the bass and root is the root, so
    /// there is no need to reorder them.
    /// </summary>
    public static IChordClassRB New(
        IEnumerable<IPitchClass> tones,
        IPitchClass bassClass,
        IPitchClass root)
        => new ChordClassRB(tones, bassClass, root);

    #endregion
}

/// <summary>
/// Instance-level comparer for pitch-class chords, if you need
/// one supplied to a key. For most comparison/sorting tasks, you should
/// use the provided static instances instead.
/// </summary>
public class ChordClassRBComparer() : ChordClassRBComparerBase<
        IChordClassRB,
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
    /// Shared instance that IChordClassRB.CompareTo uses.
    /// </summary>
    public static readonly ChordClassRBComparer Instance
        = new();

    #endregion
}
public class ChordClassRBEqualityComparer() : ChordClassRBEqualityComparerBase<
        IChordClassRB,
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
    /// Shared instance that IChordClassRB.Equals uses.
    /// </summary>
    public static readonly ChordClassRBEqualityComparer Instance
        = new();

    #endregion
}

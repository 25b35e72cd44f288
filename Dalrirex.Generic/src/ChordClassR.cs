/*
 * Models a pitch-class chord that records a root but no bass or soprano. Transposing moves every
 * tone class and the root by one interval class. RelativelyTo turns each class into its interval
 * from a reference class. SetBass does not return the same type: it adds a bass and produces a
 * root-and-bass chord. Ordering and equality go to singleton comparers built on the pitch-class
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IChordClassR :
    IChordClass,
    IChordClassR<IPitchClass>,
    ITransposable<IIntervalClass, IChordClassR>, IComparable<IChordClassR>, IEquatable<IChordClassR>
{
    #region Implemented Properties

    /// <summary>
    /// The cast picks the generic IGetRoot member. Calling Root here would call this property
    /// again. ChordClassR replaces this default with its own explicit implementation.
    /// </summary>
    public new IPitchClass Root => ((IGetRoot<IPitchClass>)this).Root;

    #endregion
    
    #region Implemented Methods

    IChordClassR ITransposable<IIntervalClass, IChordClassR>.Transpose(IIntervalClass interval)
        => Transpose(interval);
    /// <summary>
    /// Root moves by the same interval as the tones, so it keeps its place among them.
    /// </summary>
    new IChordClassR Transpose(IIntervalClass interval)
        => ChordClassR.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            Root.Transpose(interval));
    public IRelativeChordClassR RelativelyToRoot()
        => RelativelyTo(Root);
    /// <summary>
    /// The root is measured from the same reference as the tones, so the relative chord keeps it
    /// matched to them.
    /// </summary>
    public IRelativeChordClassR RelativelyTo(IPitchClass pitch)
        => RelativeChordClassR.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(Root));
    /// <summary>
    /// Moves up to the root-and-bass type. ChordClassRB.New takes the bass before the root, which
    /// is why the arguments are in this order.
    /// </summary>
    public IChordClassRB SetBass(IPitchClass bass)
        => ChordClassRB.New(ToneClasses, bass, Root);

    int IComparable<IChordClassR>.CompareTo(IChordClassR? other)
        => ChordClassRComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassR>.Equals(IChordClassR? other)
        => ChordClassREqualityComparer.Instance.Equals(this, other);

    #endregion
}

public class ChordClassR : ChordClassBase<IPitchClass, IIntervalClass>,
    IChordClassR
{
    #region Implemented Propeties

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
    /// Both interface views read the same base root, so they cannot disagree.
    /// </summary>
    IPitchClass IChordClassR.Root => base.Root;
    IPitchClass IGetRoot<IPitchClass>.Root => base.Root;
    
    #endregion

    #region Constructors

    /// <summary>
    /// Passes null for bass and soprano, since this shape carries neither.
    /// </summary>
    private ChordClassR(
        IEnumerable<IPitchClass> tones,
        IPitchClass root) : base(tones, root, null, null)
    {
    }

    #endregion

    #region Factories

    public static IChordClassR New(
        IEnumerable<IPitchClass> tones,
        IPitchClass root)
        => new ChordClassR(tones, root);

    #endregion
}


/// <summary>
/// Instance-level comparer for pitch-class chords, if you need
/// one supplied to a key. For most comparison/sorting tasks, you should
/// use the provided static instances instead.
/// </summary>
public class ChordClassRComparer() : ChordClassRComparerBase<
        IChordClassR,
        IPitchClass>
{
    #region Implemented Properties

    /// <summary>
    /// Pitch-class ordering the base comparer applies to the chords.
    /// </summary>
    protected override IComparer<IPitchClass> _pitchComparer
    { get; }
        = PitchClassComparer.Instance;

    #endregion

    #region Statics

    /// <summary>
    /// Shared instance that IChordClassR.CompareTo uses.
    /// </summary>
    public static readonly ChordClassRComparer Instance
        = new();

    #endregion
}
public class ChordClassREqualityComparer() : ChordClassREqualityComparerBase<
        IChordClassR,
        IPitchClass>
{
    #region Implemented Properties

    /// <summary>
    /// Equality for single pitch classes, used by the base when comparing chords.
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
    /// Shared instance that IChordClassR.Equals uses.
    /// </summary>
    public static readonly ChordClassREqualityComparer Instance
        = new();

    #endregion
}

/*
 * Defines chord classes, built from interval classes, that carry both a bass class and a root,
 * plus their comparers. Every default method on the interface returns a fresh instance and leaves
 * the current one unchanged. Transpose and RelativelyTo apply one operation to the tones, the bass
 * and the root alike. AbsolutelyFrom turns the result into a pitch-class chord. Comparison and
 * equality go to the singleton comparers at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IRelativeChordClassRB :
    IRelativeChordClassR,
    IRelativeChordClassB,
    IChordClassRB<IIntervalClass>,
    ITransposable<IIntervalClass, IRelativeChordClassRB>,
    IComparable<IRelativeChordClassRB>,
    IEquatable<IRelativeChordClassRB>
{
    /// <summary>
    /// Shifts the bass and the root by the same interval class as the tones, so their place
    /// relative to the tones stays the same.
    /// </summary>
    new IRelativeChordClassRB Transpose(IIntervalClass interval)
        => RelativeChordClassRB.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval),
            Root.Transpose(interval));

    IRelativeChordClassRB ITransposable<IIntervalClass, IRelativeChordClassRB>.Transpose(IIntervalClass interval)
        => Transpose(interval);

    /// <summary>
    /// Adds each interval class to the given pitch class. This turns the tones, bass and root into
    /// pitch classes on the same reference.
    /// </summary>
    new IChordClassRB AbsolutelyFrom(IPitchClass pitch)
        => ChordClassRB.New(
            ToneClasses.Select(pitch.Transpose),
            pitch.Transpose(this.BassClass),
            pitch.Transpose(this.Root));

    new IRelativeChordClassRB RelativelyToBass()
        => RelativelyTo(BassClass);

    new IRelativeChordClassRB RelativelyToRoot()
        => RelativelyTo(Root);

    /// <summary>
    /// Re-expresses every member as its interval from the given class. RelativelyToBass and
    /// RelativelyToRoot just pick the bass or the root as that reference.
    /// </summary>
    IRelativeChordClassRB RelativelyTo(IIntervalClass interval)
        => RelativeChordClassRB.New(
            ToneClasses.Select(x => interval.GetIntervalTo(x)),
            interval.GetIntervalTo(BassClass),
            interval.GetIntervalTo(Root));

    /// <summary>
    /// The tones are reused unchanged, and the new bass is not checked against them here. SetRoot
    /// below does the same for the root.
    /// </summary>
    new IRelativeChordClassRB SetBass(IIntervalClass bass)
        => RelativeChordClassRB.New(ToneClasses, bass, Root);

    new IRelativeChordClassRB SetRoot(IIntervalClass root)
        => RelativeChordClassRB.New(ToneClasses, BassClass, root);

    int IComparable<IRelativeChordClassRB>.CompareTo(IRelativeChordClassRB? other)
        => RelativeChordClassRBComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordClassRB>.Equals(IRelativeChordClassRB other)
        => RelativeChordClassRBEqualityComparer.Instance.Equals(this, other);
}

public partial class RelativeChordClassRB : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassRB
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public static new IRelativeChordClassRB New(IEnumerable<IIntervalClass> tones,
        IIntervalClass bassClass, IIntervalClass root)
    {
        return new RelativeChordClassRB(tones, bassClass, root);
    }

    private RelativeChordClassRB(IEnumerable<IIntervalClass> tones, IIntervalClass bassClass, IIntervalClass root)
        : base(tones, root: root, bass: bassClass) { }

    /// <summary>
    /// All four explicit members read the base Root and BassClass, so the R, B and generic getter
    /// views agree.
    /// </summary>
    IIntervalClass IRelativeChordClassR.Root => base.Root;
    IIntervalClass IRelativeChordClassB.BassClass => base.BassClass;
    IIntervalClass IGetRoot<IIntervalClass>.Root => base.Root;
    IIntervalClass IGetBassClass<IIntervalClass>.BassClass => base.BassClass;
}

public class RelativeChordClassRBComparer : ChordClassRBComparerBase<IRelativeChordClassRB, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly RelativeChordClassRBComparer Instance = new RelativeChordClassRBComparer();
}

public class RelativeChordClassRBEqualityComparer : ChordClassRBEqualityComparerBase<IRelativeChordClassRB, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly RelativeChordClassRBEqualityComparer Instance = new RelativeChordClassRBEqualityComparer();
}

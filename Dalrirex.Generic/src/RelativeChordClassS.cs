/*
 * Defines chord classes of interval classes that carry a soprano class, along with the class and
 * its comparers. The interface's default methods build new instances. Transpose and RelativelyTo
 * apply one operation to the tones and the soprano alike. AbsolutelyFrom yields a pitch-class
 * chord, and SetBass moves to a type that holds both bass and soprano. Ordering and equality go to
 * the singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public interface IRelativeChordClassS :
      IRelativeChordClass
    , IChordClassS<IIntervalClass>
    , ITransposable<IIntervalClass, IRelativeChordClassS>
    , IComparable<IRelativeChordClassS>
    , IEquatable<IRelativeChordClassS>
{
    /// <summary>
    /// Re-exposes the soprano through the IGetSopranoClass cast, so this interface has a single
    /// interval-class SopranoClass.
    /// </summary>
    new IIntervalClass SopranoClass => ((IGetSopranoClass<IIntervalClass>)this).SopranoClass;

    /// <summary>
    /// Calls the public constructor directly instead of New. Both build the same type from the same
    /// arguments.
    /// </summary>
    new IRelativeChordClassS Transpose(IIntervalClass interval)
        => new RelativeChordClassS(
            ToneClasses.Select(p => p.Transpose(interval)),
            SopranoClass.Transpose(interval));

    IRelativeChordClassS ITransposable<IIntervalClass, IRelativeChordClassS>.Transpose(IIntervalClass interval)
        => Transpose(interval);

    new IChordClassS AbsolutelyFrom(IPitchClass pitch)
        => new ChordClassS(ToneClasses.Select(pitch.Transpose), pitch.Transpose(SopranoClass));

    new IRelativeChordClassS RelativelyToSoprano()
        => RelativelyTo(SopranoClass);

    IRelativeChordClassS RelativelyTo(IIntervalClass interval)
        => RelativeChordClassS.New(
            ToneClasses.Select(x => interval.GetIntervalTo(x)),
            interval.GetIntervalTo(SopranoClass));

    /// <summary>
    /// Returns a different type: the tones and soprano are kept and the given bass is added, giving
    /// a chord class with both bass and soprano.
    /// </summary>
    IRelativeChordClassBS SetBass(IIntervalClass bass)
        => RelativeChordClassBS.New(ToneClasses, bass, SopranoClass);

    int IComparable<IRelativeChordClassS>.CompareTo(IRelativeChordClassS other)
        => IntervalChordClassSComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordClassS>.Equals(IRelativeChordClassS other)
        => IntervalChordClassSEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClassS : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassS
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public static new IRelativeChordClassS New(IEnumerable<IIntervalClass> tones, IIntervalClass soprano)
    {
        return new RelativeChordClassS(tones, soprano);
    }

    /// <summary>
    /// The constructor is public, unlike the private constructors of the sibling chord types, so
    /// the interface can call it directly. Only the soprano is passed to the base.
    /// </summary>
    public RelativeChordClassS(IEnumerable<IIntervalClass> tones, IIntervalClass soprano) : base(tones, soprano: soprano) { }

    /// <summary>
    /// Both explicit soprano getters return base.SopranoClass, so each interface view sees one
    /// value.
    /// </summary>
    IIntervalClass IRelativeChordClassS.SopranoClass => base.SopranoClass;
    IIntervalClass IGetSopranoClass<IIntervalClass>.SopranoClass => base.SopranoClass;
}

public class IntervalChordClassSComparer : ChordClassSComparerBase<IRelativeChordClassS, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly IntervalChordClassSComparer Instance = new IntervalChordClassSComparer();
}

public class IntervalChordClassSEqualityComparer : ChordClassSEqualityComparerBase<IRelativeChordClassS, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly IntervalChordClassSEqualityComparer Instance = new IntervalChordClassSEqualityComparer();
}

/*
 * Relative chord class that carries a soprano class instead of a root or bass. Its default methods
 * shift tones and soprano together by an interval, place them on a pitch class as an absolute
 * ChordClassS, or measure them from an interval. SetBass adds a bass and so changes the type to a
 * bass-and-soprano class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous
{
  public interface IRelativeChordClassS : IRelativeChordClass, IChordClassS<IIntervalClass>, ITransposable<IIntervalClass, IRelativeChordClassS>, IComparable<IRelativeChordClassS>, IEquatable<IRelativeChordClassS>
  {
    /// <summary>
    /// Calls the public constructor directly rather than New; both produce the same kind of object.
    /// </summary>
    IRelativeChordClassS ITransposable<IIntervalClass, IRelativeChordClassS>.Transpose(IIntervalClass interval)
    {
      return new RelativeChordClassS(this.ToneClasses.Select(p => p.Transpose(interval)), this.SopranoClass.Transpose(interval));
    }
    IChordClassS AbsolutelyFrom(IPitchClass pitch)
    {
      return new ChordClassS(this.ToneClasses.Select(pitch.Transpose), pitch.Transpose(this.SopranoClass));
    }
    /// <summary>
    /// Measures from the soprano itself, so the result's soprano is the interval from the soprano
    /// to itself.
    /// </summary>
    IRelativeChordClassS RelativelyToSoprano() { return RelativelyTo(this.SopranoClass); }
    IRelativeChordClassS RelativelyTo(IIntervalClass interval)
    {
      return RelativeChordClassS.New(this.ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(this.SopranoClass));
    }
    /// <summary>
    /// Returns an IRelativeChordClassBS rather than another S class, keeping tone classes and
    /// soprano as they are.
    /// </summary>
    IRelativeChordClassBS SetBass(IIntervalClass bass)
    {
      return RelativeChordClassBS.New(this.ToneClasses, bass, this.SopranoClass);
    }

    int IComparable<IRelativeChordClassS>.CompareTo(IRelativeChordClassS other)
    {
      return IntervalChordClassSComparer.Instance.Compare(this, other);
    }

    bool IEquatable<IRelativeChordClassS>.Equals(IRelativeChordClassS other)
    {
      return IntervalChordClassSEqualityComparer.Instance.Equals(this, other);
    }
  }

  public class RelativeChordClassS : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassS
  {
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassS New(IEnumerable<IIntervalClass> tones, IIntervalClass soprano)
    {
      return new RelativeChordClassS(tones, soprano);
    }

    /// <summary>
    /// Public, unlike the other classes' constructors, so the interface can call it; bass and root
    /// go to the base as null.
    /// </summary>
    public RelativeChordClassS(IEnumerable<IIntervalClass> tones, IIntervalClass soprano)
      : base(tones, null, null, soprano)
    {
      EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }

    IIntervalClass IGetSopranoClass<IIntervalClass>.SopranoClass { get { return this.SopranoClass; } }
  }
}

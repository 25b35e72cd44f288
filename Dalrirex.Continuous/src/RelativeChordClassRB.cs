/*
 * Relative chord class with a root and a bass class, both interval classes. The interface's
 * default methods move tones, bass and root together. They can shift them by an interval, place
 * them on a pitch class to get an absolute ChordClassRB, or measure them from an interval. SetRoot
 * and SetBass return new objects that keep the other fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous
{
  public interface IRelativeChordClassRB : IRelativeChordClassR, IRelativeChordClassB, IChordClassRB<IIntervalClass>, ITransposable<IIntervalClass, IRelativeChordClassRB>, IComparable<IRelativeChordClassRB>, IEquatable<IRelativeChordClassRB>
  {
    /// <summary>
    /// Reachable only through an ITransposable&lt;IIntervalClass, IRelativeChordClassRB&gt;
    /// reference.
    /// </summary>
    IRelativeChordClassRB ITransposable<IIntervalClass, IRelativeChordClassRB>.Transpose(IIntervalClass interval)
    {
        return RelativeChordClassRB.New(this.ToneClasses.Select(p => p.Transpose(interval)), this.BassClass.Transpose(interval), this.Root.Transpose(interval));
    }
    IChordClassRB AbsolutelyFrom(IPitchClass pitch)
    {
      return ChordClassRB.New(this.ToneClasses.Select(pitch.Transpose), pitch.Transpose(this.BassClass), pitch.Transpose(this.Root));
    }
    IRelativeChordClassRB RelativelyToRoot() { return RelativelyTo(this.Root); }
    IRelativeChordClassRB RelativelyToBass() { return RelativelyTo(this.BassClass); }
    /// <summary>
    /// Each tone, the bass and the root become interval.GetIntervalTo(x). RelativelyToRoot
    /// therefore yields a root measured from itself, and RelativelyToBass a bass measured from
    /// itself.
    /// </summary>
    IRelativeChordClassRB RelativelyTo(IIntervalClass interval)
    {
        return RelativeChordClassRB.New(this.ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(this.BassClass), interval.GetIntervalTo(this.Root));
    }
    
    /// <summary>
    /// Replaces only the root, passing tone classes and bass class on unchanged; SetBass below does
    /// the same for the bass.
    /// </summary>
    IRelativeChordClassRB SetRoot(IIntervalClass root)
    {
      return RelativeChordClassRB.New(this.ToneClasses, this.BassClass, root);
    }

    IRelativeChordClassRB SetBass(IIntervalClass bass)
    {
      return RelativeChordClassRB.New(this.ToneClasses, bass, this.Root);
    }

    int IComparable<IRelativeChordClassRB>.CompareTo(IRelativeChordClassRB other)
    {
      return RelativeChordClassRBComparer.Instance.Compare(this, other);
    }

    bool IEquatable<IRelativeChordClassRB>.Equals(IRelativeChordClassRB other)
    {
      return RelativeChordClassRBEqualityComparer.Instance.Equals(this, other);
    }
  }

  public partial class RelativeChordClassRB : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassRB
  {
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassRB New(IEnumerable<IIntervalClass> tones, IIntervalClass bassClass, IIntervalClass root)
    {
      return new RelativeChordClassRB(tones, bassClass, root);
    }

    /// <summary>
    /// The base takes the root before the bass; the soprano is left null.
    /// </summary>
    private RelativeChordClassRB(IEnumerable<IIntervalClass> tones, IIntervalClass bassClass, IIntervalClass root)
      : base(tones, root, bassClass, null)
    {
      // Computed from the tones argument, which the base also receives; the Select queries built
      // by Transpose and RelativelyTo are re-run on each enumeration.
      EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }

    /// <summary>
    /// Explicit getters forwarding to the base's Root and BassClass.
    /// </summary>
    IIntervalClass IGetRoot<IIntervalClass>.Root { get { return this.Root; } }

    IIntervalClass IGetBassClass<IIntervalClass>.BassClass { get { return this.BassClass; } }
  }
}

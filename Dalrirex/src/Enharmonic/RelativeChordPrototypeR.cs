/*
 * Models the bass-carrying chord prototype: a shape anchored on a root pitch class, plus a
 * separate bass pitch class. The interface's default members derive the interval from root to bass
 * and transpose root and bass together. They can also restate both as intervals from a reference
 * pitch. The class gives its base the root, the transposed tones and the bass, and keeps the
 * shape. Its explicit members route every interface's BassClass and tone views to those base
 * values. Ordering and equality go through singleton comparers built from pitch-class and shape
 * comparers.
 */
using System;
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;


public interface IChordPrototypeB<TEdo> : IChordPrototypeShapeB<TEdo>, IChordClassRB<TEdo>, IChordPrototype<TEdo>, Common.IChordPrototypeB<IInterval<TEdo>, IPitchClass<TEdo>, IChordBShape<TEdo>>,
  Common.ITransposable<IIntervalClass<TEdo>, IChordPrototypeB<TEdo>>, IComparable<IChordPrototypeB<TEdo>>, IEquatable<IChordPrototypeB<TEdo>>
where TEdo : IEdo<TEdo> {

  /// <summary>
  /// Measured from root to bass, so root C with bass E gives the class of a major third.
  /// </summary>
  IIntervalClass<TEdo> Common.IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => this.Root.GetIntervalTo(BassClass);
  /// <summary>
  /// The cast makes BassClass come from the implementing class rather than recursing into this
  /// member.
  /// </summary>
  public new IPitchClass<TEdo> BassClass => ((Common.IGetBassClass<IPitchClass<TEdo>>) this).BassClass;

  public new IChordBShape<TEdo> Shape => ((Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>) this).Shape;
  /// <summary>
  /// Forwards the common contract to the typed Transpose, so the result keeps its bass.
  /// </summary>
  IChordPrototypeB<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IChordPrototypeB<TEdo>> .Transpose(IIntervalClass<TEdo> interval) 
    => Transpose(interval);
  /// <summary>
  /// Root and bass move by the same interval, so the interval from root to bass stays the same.
  /// </summary>
  new IChordPrototypeB<TEdo> Transpose(IIntervalClass<TEdo> interval) => ChordPrototypeB<TEdo>.New(
    Shape, 
    this.Root.Transpose(interval),
    this.BassClass.Transpose(interval)
  );
  
  /// <summary>
  /// Both intervals are measured from the given pitch, so AbsolutelyFrom that pitch gives this
  /// prototype back.
  /// </summary>
  public IRelativeChordPrototypeB<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeChordPrototypeB<TEdo>.New(
    Shape,
    pitch.GetIntervalTo(this.Root),
    pitch.GetIntervalTo(this.BassClass));

  /// <summary>
  /// Uses the bass-aware comparers, which take the bass into account alongside shape and root.
  /// </summary>
  int IComparable<IChordPrototypeB<TEdo>>.CompareTo(IChordPrototypeB<TEdo>? other) => 
    ChordPrototypeBComparer<TEdo>.Instance.Compare(this, other);

  bool IEquatable<IChordPrototypeB<TEdo>>.Equals(IChordPrototypeB<TEdo>? other) => 
    ChordPrototypeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}


public partial class ChordPrototypeB<TEdo> : ChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IChordPrototypeB<TEdo>
  where TEdo : IEdo<TEdo> {

  private readonly IChordBShape<TEdo> _shape;
  protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
  public override IChordBShape<TEdo> Shape => _shape;

  public static IChordPrototypeB<TEdo> New(IChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bass) 
    => new ChordPrototypeB<TEdo>(shape, root, bass);
  /// <summary>
  /// The constructor is private, so New is the way to create one. Unlike the plain prototype, the
  /// bass goes to the base, while the tones are still the root transposed by each shape interval.
  /// </summary>
  private ChordPrototypeB(IChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bass) :
    base(root, shape.Intervals.Select(root.Transpose), bass) {
    this._shape = shape;
  }
  
  /// <summary>
  /// Several interfaces each declare BassClass; every explicit member returns the one base value,
  /// so they cannot disagree.
  /// </summary>
  IPitchClass<TEdo> IChordPrototypeB<TEdo>.BassClass => BassClass;
  IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass => BassClass;
  IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;

  /// <summary>
  /// These forward tones, ratio and membership to the base, matching the plain prototype.
  /// </summary>
  IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses => ToneClasses;
  Fraction Continuous.IChordClass.EquivalenceRatio => EquivalenceRatio;
  IReadOnlyCollection<IPitchClass<TEdo>> Common.IChordClass<IPitchClass<TEdo>>.ToneClasses => ToneClasses;
  bool Common.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass) => Contains(pitchClass);
  IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
}


public class ChordPrototypeBComparer<TEdo> : ChordPrototypeBComparerBase<IChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> {
  
  /// <summary>
  /// Stateless shared instance used by CompareTo, with pitch-class and shape comparers.
  /// </summary>
  public static readonly ChordPrototypeBComparer<TEdo> Instance = new();
  protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
  protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;

}
public class ChordPrototypeBEqualityComparer<TEdo> : ChordPrototypeBEqualityComparerBase<IChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> {
  
  /// <summary>
  /// Stateless shared instance used by Equals, with pitch-class and shape equality.
  /// </summary>
  public static readonly ChordPrototypeBEqualityComparer<TEdo> Instance = new();
  protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
  protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
  

  
}

/*
 * Models a chord prototype in an equal division of the octave: a shape of intervals anchored on a
 * root pitch class. The interface's default members build new prototypes from the shape and root.
 * Transposing moves the root, SetBass keeps both and adds a bass, and RelativelyTo restates the
 * root as an interval from a reference pitch. The class stores the shape and hands its base the
 * root, the tones made by transposing the root by each shape interval, and no bass. Ordering and
 * equality go through singleton comparers that plug pitch-class and shape comparers into shared
 * base logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;


namespace Dalrirex.Enharmonic;

public interface IChordPrototype<TEdo> : IChordPrototypeShape<TEdo>, IChordClassR<TEdo>, Common.IChordPrototype<IInterval<TEdo>, IPitchClass<TEdo>, IChordBShape<TEdo>>,
  Common.ITransposable<IIntervalClass<TEdo>, IChordPrototype<TEdo>>, IComparable<IChordPrototype<TEdo>>, IEquatable<IChordPrototype<TEdo>>
where TEdo : IEdo<TEdo> {


  /// <summary>
  /// The cast reads Shape through the common interface rather than through this member, so the
  /// value comes from the implementing class.
  /// </summary>
  public new IChordBShape<TEdo> Shape => ((Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>) this).Shape;
  /// <summary>
  /// Forwards the common transposition contract to the typed Transpose below, so callers through
  /// either interface get an IChordPrototype back.
  /// </summary>
  IChordPrototype<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IChordPrototype<TEdo>>.Transpose(IIntervalClass<TEdo> interval) 
    => Transpose(interval);
  /// <summary>
  /// Only the root moves and the shape is reused; the constructor then recomputes every tone from
  /// the new root.
  /// </summary>
  new IChordPrototype<TEdo> Transpose(IIntervalClass<TEdo> interval) => ChordPrototype<TEdo>.New(
    Shape, 
    this.Root.Transpose(interval)
  );
  /// <summary>
  /// Shape and root are kept and the bass is added as given, giving the bass-carrying variant.
  /// </summary>
  public new IChordPrototypeB<TEdo> SetBass(IPitchClass<TEdo> bass) => ChordPrototypeB<TEdo>.New(
    Shape,
    this.Root,
    bass
  );
  
  /// <summary>
  /// The stored interval is measured from the given pitch to the root, so the result is restated
  /// relative to that pitch, and AbsolutelyFrom that pitch gives this prototype back.
  /// </summary>
  public IRelativeChordPrototype<TEdo> RelativelyTo(IPitch<TEdo> pitch) => 
    RelativeChordPrototype<TEdo>.New(Shape, pitch.GetIntervalTo(this.Root));
  /// <summary>
  /// Ordering and equality both go to shared comparer instances, so every implementation follows
  /// the same rules.
  /// </summary>
  int IComparable<IChordPrototype<TEdo>>.CompareTo(IChordPrototype<TEdo>? other) => 
    ChordPrototypeComparer<TEdo>.Instance.Compare(this, other);

  bool IEquatable<IChordPrototype<TEdo>>.Equals(IChordPrototype<TEdo>? other) => 
    ChordPrototypeEqualityComparer<TEdo>.Instance.Equals(this, other);
}



public class ChordPrototype<TEdo> : ChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IChordPrototype<TEdo>
  where TEdo : IEdo<TEdo> {

  private readonly IChordBShape<TEdo> _shape;
  /// <summary>
  /// Tone comparisons in the base use pitch-class equality.
  /// </summary>
  protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
  public override IChordBShape<TEdo> Shape => _shape;

  public static IChordPrototype<TEdo> New(IChordBShape<TEdo> shape, IPitchClass<TEdo> root) 
    => new ChordPrototype<TEdo>(shape, root);
  
  public ChordPrototype(IChordBShape<TEdo> shape, IPitchClass<TEdo> root) : 
    base(root, shape.Intervals.Select(root.Transpose), null!) {
    this._shape = shape;
  }

  /// <summary>
  /// Looks the interval class up among the shape's intervals, by interval class equality.
  /// </summary>
  public bool ContainsInterval(IIntervalClass<TEdo> interval) => Shape.Intervals.Contains(interval, IntervalClassEqualityComparer<TEdo>.Instance);
  
  /// <summary>
  /// These explicit members forward to the one base implementation, so every interface view reports
  /// the same tones, ratio and membership.
  /// </summary>
  IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses => ToneClasses;
  Fraction Continuous.IChordClass.EquivalenceRatio => EquivalenceRatio;
  IReadOnlyCollection<IPitchClass<TEdo>> Common.IChordClass<IPitchClass<TEdo>>.ToneClasses => ToneClasses;
  bool Common.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass) => Contains(pitchClass);
}

public class ChordPrototypeComparer<TEdo> : ChordPrototypeComparerBase<IChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> {

  /// <summary>
  /// Stateless shared instance used by CompareTo above; the base orders using the pitch-class and
  /// shape comparers supplied here.
  /// </summary>
  public static readonly ChordPrototypeComparer<TEdo> Instance = new();
  protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
  protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;

}
public class ChordPrototypeEqualityComparer<TEdo> : ChordPrototypeEqualityComparerBase<IChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> {
  
  /// <summary>
  /// Stateless shared instance used by Equals above, with pitch-class and shape equality supplied
  /// here.
  /// </summary>
  public static readonly ChordPrototypeEqualityComparer<TEdo> Instance = new();
  protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
  protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;



}

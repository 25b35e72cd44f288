/*
 * Models the rootless counterpart of a chord prototype: a shape of intervals with no pitch
 * attached. The interface's default members pair the shape with whatever the caller supplies. A
 * bass interval class makes the bass variant, an absolute root pitch class makes a prototype, and
 * a root interval class makes a relative prototype. The class only stores the shape. An ordering
 * comparer plugs interval-class and shape comparers into shared base logic.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;




public interface IChordPrototypeShape<TEdo> : 
  IChordClassRShape<TEdo>, 
  Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>,
  IComparable<IChordPrototypeShape<TEdo>>, IEquatable<IChordPrototypeShape<TEdo>>
  where TEdo : IEdo<TEdo> 
{


  /// <summary>
  /// Casting to the common interface makes the value come from the implementing class instead of
  /// recursing into this member.
  /// </summary>
  public new IChordBShape<TEdo> Shape => ((Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;
  /// <summary>
  /// Intervals come straight from the wrapped shape, so both always list the same intervals.
  /// </summary>
  IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClassShape<IIntervalClass<TEdo>>.Intervals => Shape.Intervals;

  /// <summary>
  /// The bass is an interval class rather than a pitch, because there is no root yet to measure
  /// from.
  /// </summary>
  public new IChordPrototypeShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass) => ChordPrototypeShapeB<TEdo>.New(Shape, bass);

  /// <summary>
  /// AbsolutelyFrom anchors the shape on a pitch class, while RelativelyTo keeps the root as an
  /// interval-class offset to be anchored later.
  /// </summary>
  public new IChordPrototype<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) => ChordPrototype<TEdo>.New(Shape, root);
  public new IRelativeChordPrototype<TEdo> RelativelyTo(IIntervalClass<TEdo> root) => RelativeChordPrototype<TEdo>.New(Shape, root);

  int IComparable<IChordPrototypeShape<TEdo>>.CompareTo(IChordPrototypeShape<TEdo>? other) => 
    ChordPrototypeShapeComparer<TEdo>.Instance.Compare(this, other);

  bool IEquatable<IChordPrototypeShape<TEdo>>.Equals(IChordPrototypeShape<TEdo>? other) => 
    ChordPrototypeShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}



public class ChordPrototypeShape<TEdo> : ChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IChordPrototypeShape<TEdo>
  where TEdo : IEdo<TEdo> {

  private readonly IChordBShape<TEdo> _shape;
  protected override IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
  public override IChordBShape<TEdo> Shape => _shape;

  /// <summary>
  /// Builds the shape from the intervals first, then wraps it.
  /// </summary>
  public static IChordPrototypeShape<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) 
    => new ChordPrototypeShape<TEdo>(ChordBShape<TEdo>.New(intervals));
  public static IChordPrototypeShape<TEdo> New(IChordBShape<TEdo> shape)
    => new ChordPrototypeShape<TEdo>(shape);
  
  /// <summary>
  /// The base receives null!, and the shape is kept in the field that Shape returns.
  /// </summary>
  public ChordPrototypeShape(IChordBShape<TEdo> shape) : base(null!) {
    this._shape = shape;
  }

  /// <summary>
  /// Looks the interval class up among the shape's intervals, by interval class equality.
  /// </summary>
  public bool ContainsInterval(IIntervalClass<TEdo> interval) => Shape.Intervals.Contains(interval, IntervalClassEqualityComparer<TEdo>.Instance);
}
/// <summary>
/// Stateless shared instance behind CompareTo, comparing with interval-class and shape comparers.
/// </summary>
public class ChordPrototypeShapeComparer<TEdo> : ChordPrototypeShapeComparerBase<IChordPrototypeShape<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {

  public static readonly ChordPrototypeShapeComparer<TEdo> Instance = new();
  protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
  protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
}

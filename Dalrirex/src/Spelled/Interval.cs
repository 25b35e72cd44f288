/*
 * Defines spelled intervals in an equal division of the octave, where each interval is a degree
 * change plus an alteration. The interface supplies default implementations for direction,
 * continuous value, addition, reversal, transposition and range stepping on top of those two
 * values. Addition rebuilds the alteration from summed enharmonic values, and reversal, distances
 * between intervals and range shifts all go through it. A static helper builds intervals,
 * reinterprets intervals from another spelling, and picks maxima and minima with the same comparer
 * that CompareTo uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public interface IInterval<TEdo> : Dalrirex.Spelling.IInterval, Dalrirex.Enharmonic.IInterval<TEdo>, IIntervalClass<TEdo>,
  ICanonicallyConformableIntervalGroup<IInterval<TEdo>, IIntervalClass<TEdo>>,
  ICanonicallyConformableIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>>
 where TEdo : IEdo<TEdo>
{
  public int Range { get; }

  [Obsolete]
  public new int Degree => DegreeChange + 1;

  /// <summary>
  /// Direction comes from the degree change alone, so a zero degree change counts as neither
  /// ascending nor descending, whatever its alteration.
  /// </summary>
  bool IHasDirection.IsAscending => DegreeChange > 0;

  bool IHasDirection.IsDescending => DegreeChange < 0;

  // IInterval

  double IGetContinuousValue.ContinuousValue => EquivalenceRatio.GetContinuousValue(TuningSystem.OctaveDivision, EnharmonicValue);

  double IGetContinuousValue.RoundedValue => Continuous.Op.Round(ContinuousValue);

  IInterval<TEdo> IIntervalGroup<IInterval<TEdo>>.Add(IInterval<TEdo> other)
  {
    var degreeChange = DegreeChange + other.DegreeChange;
    var midwayEnharmonicValue = TuningSystem.GetEnharmonicValue(degreeChange);
    var enharmonicValue = EnharmonicValue + other.EnharmonicValue;
    // The summed enharmonic value is signed by the direction of the combined degree change, and
    // the size of the midway step is taken as an absolute value. For a descending sum, the summed
    // value is negated before that step size is subtracted.
    var diff = Math.Sign(degreeChange) * enharmonicValue - Math.Abs(midwayEnharmonicValue);
    // A zero degree change has no midway step to measure against, so the summed enharmonic value
    // becomes the alteration directly. Otherwise the alteration is the distance left over beyond
    // that step, with the sound signed by the direction of the degree change.
    var actualAlteration = degreeChange == 0 ? enharmonicValue : diff;
    return new Interval<TEdo>(degreeChange, actualAlteration);
  }

  IInterval<TEdo> IIntervalGroup<IInterval<TEdo>>.Reverse() => Reverse();

  /// <summary>
  /// Only the degree change flips; the alteration keeps its sign.
  /// </summary>
  public IInterval<TEdo> Reverse() => new Interval<TEdo>(-DegreeChange, Alteration);

  IInterval<TEdo> ITransposable<IInterval<TEdo>, IInterval<TEdo>>.Transpose(IInterval<TEdo> interval) => Add(interval);

  IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetUnison() => Interval<TEdo>.Unison;

  /// <summary>
  /// Both distances are built from Reverse and Add: the interval to other is other minus this, and
  /// the interval from other is this minus other.
  /// </summary>
  IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetIntervalTo(IInterval<TEdo> other) => other.Add(Reverse());

  IInterval<TEdo> IIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>>.GetIntervalFrom(IInterval<TEdo> other) => Add(other.Reverse());

  /// <summary>
  /// One range is seven degree steps with no alteration, so AddRange(2) adds a degree change of 14.
  /// </summary>
  public IInterval<TEdo> AddRange(int range) => Add(new Interval<TEdo>(range * 7, 0));

  int IGetRange.Range => Range;

  IIntervalClass<TEdo> IAbstractlyConformable<IInterval<TEdo>, IIntervalClass<TEdo>>.Conform() => Conform();

  /// <summary>
  /// Returns the same object typed as an interval class; no range is removed here.
  /// </summary>
  IIntervalClass<TEdo> Conform() => this;

  IInterval<TEdo> GetNext(params IIntervalClass<TEdo>[] intervalClasses) => GetNext(intervalClasses.AsEnumerable());

  IInterval<TEdo> GetNext(IEnumerable<IIntervalClass<TEdo>> intervalClasses)
  {
    // Integer division truncates toward zero, and a descending interval is moved one range lower.
    // This places the candidate at or below this interval's range before the comparison below
    // adjusts it.
    var range = (EnharmonicValue / TuningSystem.OctaveDivision);
    if (IsDescending) range--;
    var result = ((IIntervalClass<TEdo>)this).GetNext(intervalClasses).SetRange(range);
    // If the next class placed in that range is not above this interval, it is raised by one range
    // so that the result is strictly higher.
    if (result.CompareTo(this) <= 0)
      result = result.AddRange(1);
    return result;
  }

  IInterval<TEdo> GetPrevious(params IIntervalClass<TEdo>[] intervalClasses) => GetPrevious(intervalClasses.AsEnumerable());

  IInterval<TEdo> GetPrevious(IEnumerable<IIntervalClass<TEdo>> intervalClasses)
  {
    var range = (EnharmonicValue / TuningSystem.OctaveDivision);
    if (IsDescending) range--;
    var result = ((IIntervalClass<TEdo>)this).GetPrevious(intervalClasses).SetRange(range);
    // Mirrors GetNext: a candidate that is not strictly below this interval is lowered by one
    // range.
    if (result.CompareTo(this) >= 0)
      result = result.AddRange(-1);
    return result;
  }

  /// <summary>
  /// Ordering and equality use the shared comparer singletons, the same ordering that Max and Min
  /// use by default.
  /// </summary>
  int IComparable<IInterval<TEdo>>.CompareTo(IInterval<TEdo>? other) => IntervalComparer<TEdo>.Instance.Compare(this, other);

  bool IEquatable<IInterval<TEdo>>.Equals(IInterval<TEdo>? other) => IntervalEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public static class Interval
{
  /// <summary>
  /// Returns the concrete Interval&lt;TEdo&gt; behind the interface type.
  /// </summary>
  public static IInterval<TEdo> New<TEdo>(int degreeChange, int alteration) where TEdo : IEdo<TEdo> => new Interval<TEdo>(degreeChange, alteration);

  /// <summary>
  /// Keeps the degree change and rescales the alteration to the alteration fraction of TEdo.
  /// </summary>
  public static IInterval<TEdo> InterpretIn<TEdo>(Spelling.IInterval interval) where TEdo : IEdo<TEdo>
    => New<TEdo>(interval.DegreeChange, Edo.GetSingleton<TEdo>().ScaleAlteration(interval.AlterationFraction, interval.Alteration));

  public static IInterval<TEdo> Max<TEdo>(params IInterval<TEdo>[] pitches) where TEdo : IEdo<TEdo> => Max(IntervalComparer<TEdo>.Instance, pitches);

  public static IInterval<TEdo> Max<TEdo>(IComparer<IInterval<TEdo>> comparer, params IInterval<TEdo>[] intervals) where TEdo : IEdo<TEdo>
  {
    // An empty array throws before Enumerable.Max is reached.
    if (intervals.Length == 0)
      throw new ArgumentNullException();
    return intervals.Max(comparer);
  }

  public static IInterval<TEdo> Min<TEdo>(params IInterval<TEdo>[] pitches) where TEdo : IEdo<TEdo> => Min(IntervalComparer<TEdo>.Instance, pitches);

  public static IInterval<TEdo> Min<TEdo>(IComparer<IInterval<TEdo>> comparer, params IInterval<TEdo>[] intervals) where TEdo : IEdo<TEdo>
  {
    if (intervals.Length == 0)
      throw new ArgumentNullException();
    return intervals.Min(comparer);
  }
}

/*
 * Defines chord shapes as interval lists. Default methods place a shape on a pitch to get an
 * absolute chord, or shift it by an interval to get a relative chord. Comparison and equality go
 * to singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public interface IChordShape : IChordShape<IInterval>, IComparable<IChordShape>, IEquatable<IChordShape>
  {
    bool Contains(IInterval tone)
    {
      return this.Intervals.Any(t => IntervalEqualityComparer.Instance.Equals(t, tone));
    }

    /// <summary>
    /// Each interval is applied to the same starting pitch through pitch.Transpose, so the result
    /// has one tone per interval.
    /// </summary>
    IChord AbsolutelyFrom(IPitch pitch)
    {
      return Chord.New(this.Intervals.Select(pitch.Transpose));
    }

    IRelativeChord RelativelyTo(IInterval interval)
    {
      return RelativeChord.New(this.Intervals.Select(interval.Add));
    }     

    int IComparable<IChordShape>.CompareTo(IChordShape other)
    {
      return ChordShapeComparer.Instance.Compare(this, other);
    }

    bool IEquatable<IChordShape>.Equals(IChordShape other)
    {
      return ChordShapeEqualityComparer.Instance.Equals(this, other);
    }  
  }

  public class ChordShape : ChordShapeBase<IInterval>, IChordShape
  {
    protected override IEqualityComparer<IInterval> EqualityComparer => IntervalEqualityComparer.Instance;
    protected override IComparer<IInterval> Comparer => IntervalComparer.Instance;

    public static IChordShape New(IEnumerable<IInterval> intervals)
    {
      return new ChordShape(intervals);
    }

    ChordShape(IEnumerable<IInterval> intervals)
      : base(intervals)
    {
    }
  }
}

/*
 * Describes a chord shape as a set of intervals, and turns it into concrete chords by applying
 * those intervals either to a starting pitch, giving an absolute Chord, or to a starting interval,
 * giving a RelativeChord. The interface supplies these conversions, membership, ordering and
 * equality as default members. ChordBShape plugs the interval comparers into the shared shape
 * base. Ordering and equality go through the two singleton comparers below, which wrap the
 * interval comparer and interval equality comparer.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IChordBShape<TEdo> : IChordShape<IInterval<TEdo>>, IComparable<IChordBShape<TEdo>>, IEquatable<IChordBShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Scans every interval with the interval equality comparer, so a distinct interval object of
    /// equal value still counts as contained.
    /// </summary>
    public bool Contains(IInterval<TEdo> tone) => Intervals.Any(t => IntervalEqualityComparer<TEdo>.Instance.Equals(t, tone));

    /// <summary>
    /// Each interval transposes the same starting pitch, giving one pitch per interval, and
    /// Chord.New then validates the resulting equivalence ratio.
    /// </summary>
    public IChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => Chord<TEdo>.New(Intervals.Select(pitch.Transpose));
    /// <summary>
    /// Same as AbsolutelyFrom, but each interval is added to the given interval, so the result
    /// stays relative rather than pitched.
    /// </summary>
    public IRelativeChord<TEdo> RelativelyTo(IInterval<TEdo> interval) => RelativeChord<TEdo>.New(Intervals.Select(interval.Add));

    /// <summary>
    /// The explicit implementations send interface calls, including a null other, to the shared
    /// comparer instances.
    /// </summary>
    int IComparable<IChordBShape<TEdo>>.CompareTo(IChordBShape<TEdo>? other) => ChordShapeComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordBShape<TEdo>>.Equals(IChordBShape<TEdo>? other) => ChordShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ChordBShape<TEdo> : ChordShapeBase<IInterval<TEdo>>, IChordBShape<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IInterval<TEdo>> EqualityComparer => IntervalEqualityComparer<TEdo>.Instance;

    protected override IComparer<IInterval<TEdo>> Comparer => IntervalComparer<TEdo>.Instance;

    public static IChordBShape<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) => new ChordBShape<TEdo>(intervals);

    private ChordBShape(IEnumerable<IInterval<TEdo>> tones) : base(tones) { }
}

public class ChordShapeComparer<TEdo> : ChordShapeComparerBase<IChordBShape<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordShapeComparer<TEdo> Instance = new();

    protected override IComparer<IInterval<TEdo>> _intervalComparer => IntervalComparer<TEdo>.Instance;
}

public class ChordShapeEqualityComparer<TEdo> : ChordShapeEqualityComparerBase<IChordBShape<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordShapeEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IInterval<TEdo>> _intervalEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
}

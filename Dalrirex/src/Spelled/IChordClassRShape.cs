/*
 * Default behaviour for the spelled, bassless chord shape: enharmonic views over the same
 * intervals, builders that place it on a root, add a bass or transpose it, a transposition search,
 * and comparison routed to the shared comparers. GetRootlessRepresentative transposes the shape by
 * the Reverse of each interval, keeps the smallest under ChordClassRShapeComparer and returns that
 * interval with it. Because OrderBy is stable, ties go to the earliest interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public interface IChordClassRShape<TEdo> : Enharmonic.IChordClassRShape<TEdo>, IChordClassShape<IIntervalClass<TEdo>>, IComparable<IChordClassRShape<TEdo>>, IEquatable<IChordClassRShape<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.Intervals => Intervals;
    new IReadOnlyCollection<IIntervalClass<TEdo>> Intervals => ((IChordClassShape<IIntervalClass<TEdo>>)this).Intervals;
    /// <summary>
    /// Membership here is enharmonic: any spelled interval that equals pitchClass under the
    /// enharmonic comparer counts as contained.
    /// </summary>
    bool IChordClassShape<Enharmonic.IIntervalClass<TEdo>>.ContainsInterval(Enharmonic.IIntervalClass<TEdo> pitchClass)
        => Intervals.Any(t => Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance.Equals(t, pitchClass));
    
    /// <summary>
    /// Each interval is applied to root, so the chord's pitch classes are root transposed by every
    /// interval.
    /// </summary>
    new IChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
        => ChordClassR<TEdo>.New(Intervals.Select(root.Transpose), root);
    new IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
        => RelativeChordClassR<TEdo>.New(Intervals.Select(root.Transpose), root);
    
    new IChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
        => ChordClassRShapeB<TEdo>.New(Intervals, bass);
    new IChordClassRShape<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => ChordClassRShape<TEdo>.New(Intervals.Select(i => i.Transpose(interval)));

    bool TryGetTranspositionTo(IChordClassRShape<TEdo> other, out IIntervalClass<TEdo>? transposition)
        => TryGetTranspositionToBase(other, IntervalClassEqualityComparer<TEdo>.Instance, out transposition);
    bool TryGetTranspositionEnharmonicallyTo(IChordClassRShape<TEdo> other, out IIntervalClass<TEdo>? transposition)
        => TryGetTranspositionToBase(other, Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance, out transposition);
    /// <summary>
    /// Candidates are the intervals from this shape's first interval to each of other's intervals,
    /// tried in other's order; the first candidate that carries every interval of this shape into
    /// other under eqCmp wins. With three intervals on each side, that is at most three candidates,
    /// each checking three transposed intervals against three. Counts are compared first, and a
    /// nonempty shape is required because First throws on an empty collection.
    /// </summary>
    bool TryGetTranspositionToBase(IChordClassRShape<TEdo> other, IEqualityComparer<IIntervalClass<TEdo>> eqCmp, out IIntervalClass<TEdo>? transposition)
    {
        transposition = null;
        if (Intervals.Count != other.Intervals.Count) return false;
        var first = Intervals.First();
        foreach (var interval in other.Intervals.Select(first.GetIntervalTo))
        {
            if (Intervals.All(i => other.Intervals.Contains(i.Transpose(interval), eqCmp)))
            {
                transposition = interval;
                return true;
            }
        }

        return false;
    }

    (IChordClassRShape<TEdo> Rep, IIntervalClass<TEdo> TransToOriginal) GetRootlessRepresentative()
        => Intervals.Select(i => (Transpose(i.Reverse()), i)).OrderBy(t => t.Item1, ChordClassRShapeComparer<TEdo>.Instance).First();

    int IComparable<IChordClassRShape<TEdo>>.CompareTo(IChordClassRShape<TEdo>? other)
        => ChordClassRShapeComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordClassRShape<TEdo>>.Equals(IChordClassRShape<TEdo>? other)
        => ChordClassRShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

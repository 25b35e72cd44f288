/*
 * Default behaviour for the spelled chord shape with a bass, layered over the bassless interface:
 * the bass travels with every builder and transposition, and the transposition search is pinned by
 * the two basses. GetRootlessRepresentative works as in the bassless interface but orders the
 * bass-bearing results with the bassless ChordClassRShapeComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public interface IChordClassRShapeB<TEdo> : IChordClassRShape<TEdo>, Enharmonic.IChordClassRShapeB<TEdo>, IChordClassShapeB<IIntervalClass<TEdo>>, IGetIntervalToBass<IIntervalClass<TEdo>>, IComparable<IChordClassRShapeB<TEdo>>, IEquatable<IChordClassRShapeB<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
    IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
    /// <summary>
    /// The defaults here and for the spelled IGetIntervalToBass view read each other, so an
    /// implementer must supply one of them, as ChordClassRShapeB does.
    /// </summary>
    new IIntervalClass<TEdo> IntervalToBass => ((IGetIntervalToBass<IIntervalClass<TEdo>>)this).IntervalToBass;
    
    /// <summary>
    /// The bass pitch class is root moved by IntervalToBass, alongside root moved by each interval.
    /// </summary>
    new IChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
        => ChordClassRB<TEdo>.New(Intervals.Select(root.Transpose), root.Transpose(IntervalToBass), root);

    new IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
        => RelativeChordClassRB<TEdo>.New(Intervals.Select(root.Transpose), root.Transpose(IntervalToBass), root);
    
    /// <summary>
    /// The given bass replaces the current one, while the intervals are kept.
    /// </summary>
    new IChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
        => ChordClassRShapeB<TEdo>.New(Intervals, bass);
    
    /// <summary>
    /// Intervals and bass move by the same interval, so the bass keeps its place relative to the
    /// tones.
    /// </summary>
    new IChordClassRShapeB<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => ChordClassRShapeB<TEdo>.New(Intervals.Select(i => i.Transpose(interval)), IntervalToBass.Transpose(interval));

    bool TryGetTranspositionTo(IChordClassRShapeB<TEdo> other, out IIntervalClass<TEdo>? transposition)
        => TryGetTranspositionToBase(other, IntervalClassEqualityComparer<TEdo>.Instance, out transposition);
    bool TryGetTranspositionEnharmonicallyTo(IChordClassRShapeB<TEdo> other, out IIntervalClass<TEdo>? transposition)
        => TryGetTranspositionToBase(other, Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance, out transposition);
    private bool TryGetTranspositionToBase(IChordClassRShapeB<TEdo> other, IEqualityComparer<IIntervalClass<TEdo>> eqCmp, out IIntervalClass<TEdo>? transposition)
    {
        // Only one candidate is tried: the interval between the two basses. The out value holds it
        // even when the result is false, so callers must check the return value.
        var interval = IntervalToBass.GetIntervalTo(other.IntervalToBass);
        var result = Intervals.Count == other.Intervals.Count &&
                     Intervals.All(i => other.Intervals.Contains(i.Transpose(interval), eqCmp));
        transposition = interval;
        return result;
    }

    (IChordClassRShapeB<TEdo> Rep, IIntervalClass<TEdo> TransToOriginal) GetRootlessRepresentative()
        => Intervals.Select(i => (Transpose(i.Reverse()), i)).OrderBy(t => t.Item1, ChordClassRShapeComparer<TEdo>.Instance).First();
    
    int IComparable<IChordClassRShapeB<TEdo>>.CompareTo(IChordClassRShapeB<TEdo>? other)
        => ChordClassRShapeBComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordClassRShapeB<TEdo>>.Equals(IChordClassRShapeB<TEdo>? other)
        => ChordClassRShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

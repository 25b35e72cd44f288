/*
 * Binds a chord-scale shape to a root pitch class. Shape-level members go to that shape unchanged,
 * and results are transposed from the root where a concrete answer is needed. Explicit
 * implementations reconcile the inherited interfaces, so the same data is reachable as a generic
 * chord scale, a plain scale and a shape. Scale degrees are the shape intervals transposed from
 * Root. Chord classes are built on the shape and then placed at Root with AbsolutelyFrom.
 * Transposition keeps the shape and moves only the root, and comparison and equality use the
 * shared comparer instances.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

/// <summary>
/// An interface exemplifying a Chord Scale which is harmonically bound to a ChordShape.
/// </summary>
/// <typeparam name="TEdo">The EDO representing the space of relative pitches</typeparam>
public interface IChordScale<TEdo> : 
    IChordScaleShape<TEdo>, IScale<TEdo>,
    Dalrirex.Common.IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IChordScale<TEdo>>,
    IComparable<IChordScale<TEdo>>, IEquatable<IChordScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IScaleShape<TEdo> Dalrirex.Common.IScale<IIntervalClass<TEdo>, IPitchClass<TEdo>, IScaleShape<TEdo>>.Shape => Shape;
    /// <summary>
    /// Reads Shape through the generic chord-scale interface, so an implementer supplies it once
    /// and both Shape views return the same value.
    /// </summary>
    new IChordScaleShape<TEdo> Shape => ((Dalrirex.Common.IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>)this).Shape;

    /// <summary>
    /// These shape-level members return degrees as intervals from the root, not as transposed
    /// tones, because they delegate straight to Shape.
    /// </summary>
    IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.Degrees =>
        Shape.Degrees;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTones =>
        Shape.HarmonicTones;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.ChordTones =>
        Shape.ChordTones;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTensions =>
        Shape.HarmonicTensions;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.MelodicTensions =>
        Shape.MelodicTensions;

    /// <summary>
    /// Builds a new list on every read by transposing Root by each shape degree's interval, keeping
    /// the shape's degree order.
    /// </summary>
    IReadOnlyCollection<IPitchClass<TEdo>> IScale<TEdo>.Degrees =>
        (from c in ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).Degrees select ToPitchClass(c)).ToList();
    bool Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.TryGetDegree(IInterval<TEdo> interval, out IChordScaleShapeDegree<IInterval<TEdo>>? degree) =>
        Shape.TryGetDegree(interval, out degree);

    IChordScale<TEdo> ITransposable<IIntervalClass<TEdo>, IChordScale<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Only the root moves; the shape and its degree functions are reused as they are.
    /// </summary>
    new IChordScale<TEdo> Transpose(IIntervalClass<TEdo> interval) => ChordScale<TEdo>.New(Shape, Root.Transpose(interval));
    /// <summary>
    /// The result's root is the interval from the given pitch to Root, paired with the same shape,
    /// so AbsolutelyFrom(pitch) gives this scale back.
    /// </summary>
    IRelativeChordScale<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeChordScale<TEdo>.New(Shape, pitch.GetIntervalTo(Root));
    IEnumerable<IChordPrototypeShape<TEdo>> IChordScaleShape<TEdo>.GetChordClasses(PlayRootOptions rootPlayed) => GetChordClasses(rootPlayed);
    /// <summary>
    /// Shape builds each chord class relative to the root, and AbsolutelyFrom(Root) places it at
    /// this scale's root. The query is deferred, so it reruns on each enumeration.
    /// </summary>
    new IEnumerable<IChordPrototype<TEdo>> GetChordClasses(PlayRootOptions rootPlayed = default) => from c in Shape.GetChordClasses(rootPlayed)
                                                                                             select c.AbsolutelyFrom(Root);
    IEnumerable<IChordPrototypeShapeB<TEdo>> IChordScaleShape<TEdo>.GetChordClassesB(PlayRootOptions rootPlayed) => 
        GetChordClassesB(rootPlayed: rootPlayed);
    new IEnumerable<IChordPrototypeB<TEdo>> GetChordClassesB(PlayRootOptions rootPlayed = default) => from c in Shape.GetChordClassesB(rootPlayed)
                                                                                               select c.AbsolutelyFrom(Root);
    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMinimalChordClass() => GetMinimalChordClass();
    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMaximalChordClass() => GetMaximalChordClass();
    /// <summary>
    /// These use the same pattern as GetChordClasses: the shape's result is placed at Root.
    /// </summary>
    new IChordPrototype<TEdo> GetMinimalChordClass() => Shape.GetMinimalChordClass().AbsolutelyFrom(Root);
    new IChordPrototype<TEdo> GetMaximalChordClass() => Shape.GetMaximalChordClass().AbsolutelyFrom(Root);

    int IComparable<IChordScale<TEdo>>.CompareTo(IChordScale<TEdo>? other) => ChordScaleComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordScale<TEdo>>.Equals(IChordScale<TEdo>? other) => ChordScaleEqualityComparer<TEdo>.Instance.Equals(this, other);

    /// <summary>
    /// Used by the IScale Degrees projection to turn a shape degree into a pitch class.
    /// </summary>
    private IPitchClass<TEdo> ToPitchClass(IChordScaleShapeDegree<IInterval<TEdo>> d) => 
        Root.Transpose(d.Interval);
}

/*
 * Describes a chord scale placed at a root interval class rather than at an absolute pitch. Shape
 * queries such as degree lists, harmonic and chord tones, tensions and degree lookup are passed to
 * Shape unchanged. Results that must carry a position are mapped through Root: degree intervals
 * become Root transposed by each interval, and chord prototypes are placed with
 * RelativelyTo(Root). Transposing moves only Root. AbsolutelyFrom anchors the scale to a pitch,
 * and ordering and equality use the shared singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordScale<TEdo>
    : IChordScaleShape<TEdo>, IRelativeScale<TEdo>,
        Common.IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>,
        Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordScale<TEdo>>,
        IComparable<IRelativeChordScale<TEdo>>, IEquatable<IRelativeChordScale<TEdo>>
    where TEdo : IEdo<TEdo> {
    IScaleShape<TEdo> Common.IScale<IIntervalClass<TEdo>, IIntervalClass<TEdo>,
        IScaleShape<TEdo>>.Shape =>
        Shape;

    /// <summary>
    /// Reads Shape through the Common.IChordScale view, because naming Shape directly here would
    /// bind to this same member and recurse without end.
    /// </summary>
    new IChordScaleShape<TEdo> Shape => ((Common.IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>,
        IChordScaleShape<TEdo>>)this).Shape;

    IReadOnlyList<Common.IChordScaleShapeDegree<IInterval<TEdo>>>
        Common.IChordScaleShape<IInterval<TEdo>>.Degrees => Shape.Degrees;

    /// <summary>
    /// Each shape degree's interval is added to Root, so with a root of a fifth, a degree of a
    /// third yields the seventh. The list is rebuilt on every access.
    /// </summary>
    IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeScale<TEdo>.Degrees =>
        ((Common.IChordScaleShape<IInterval<TEdo>>)this).Degrees.Select(
                DegreeFromRoot)
            .ToList();

    IEnumerable<Common.IChordScaleShapeDegree<IInterval<TEdo>>>
        Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTones => Shape.HarmonicTones;

    IEnumerable<Common.IChordScaleShapeDegree<IInterval<TEdo>>>
        Common.IChordScaleShape<IInterval<TEdo>>.ChordTones => Shape.ChordTones;

    IEnumerable<Common.IChordScaleShapeDegree<IInterval<TEdo>>>
        Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTensions => Shape.HarmonicTensions;

    IEnumerable<Common.IChordScaleShapeDegree<IInterval<TEdo>>>
        Common.IChordScaleShape<IInterval<TEdo>>.MelodicTensions => Shape.MelodicTensions;

    bool Common.IChordScaleShape<IInterval<TEdo>>.TryGetDegree(IInterval<TEdo> interval,
        out Common.IChordScaleShapeDegree<IInterval<TEdo>>? degree) =>
        Shape.TryGetDegree(interval, out degree);

    IRelativeChordScale<TEdo> Common.ITransposable<IIntervalClass<TEdo>,
        IRelativeChordScale<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval) =>
        Transpose(interval);

    /// <summary>
    /// The shape is kept and only the root moves, so transposing a relative scale never alters its
    /// degree pattern.
    /// </summary>
    new IRelativeChordScale<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        RelativeChordScale<TEdo>.New(Shape, Root.Transpose(interval));

    IEnumerable<IChordPrototypeShape<TEdo>>
        IChordScaleShape<TEdo>.GetChordClasses(PlayRootOptions rootPlayed) =>
        GetChordClasses(rootPlayed);

    /// <summary>
    /// Each chord class of the shape is placed at this scale's root. The default plays the root
    /// always.
    /// </summary>
    new IEnumerable<IRelativeChordPrototype<TEdo>> GetChordClasses(
        PlayRootOptions rootPlayed = PlayRootOptions.Always) =>
        Shape.GetChordClasses(rootPlayed).Select(c => c.RelativelyTo(Root));

    IEnumerable<IChordPrototypeShapeB<TEdo>>
        IChordScaleShape<TEdo>.GetChordClassesB(
        PlayRootOptions rootPlayed) =>
        GetChordClassesB(rootPlayed);

    new IEnumerable<IRelativeChordPrototypeB<TEdo>> GetChordClassesB(
        PlayRootOptions rootPlayed = PlayRootOptions.Always) =>
        Shape.GetChordClassesB(rootPlayed).Select(c => c.RelativelyTo(Root));

    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMinimalChordClass() =>
        GetMinimalChordClass();

    new IRelativeChordPrototype<TEdo> GetMinimalChordClass() =>
        Shape.GetMinimalChordClass().RelativelyTo(Root);

    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMaximalChordClass() =>
        GetMaximalChordClass();

    new IRelativeChordPrototype<TEdo> GetMaximalChordClass() =>
        Shape.GetMaximalChordClass().RelativelyTo(Root);

    /// <summary>
    /// The absolute root is the given pitch moved by this scale's root interval, so the result
    /// sounds at pitch plus Root.
    /// </summary>
    new IChordScale<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) =>
        ChordScale<TEdo>.New(Shape, pitch.Transpose(Root));

    /// <summary>
    /// Ordering and equality go through the singleton comparers, so implementers get the same rules
    /// as any code that uses those comparers directly.
    /// </summary>
    int IComparable<IRelativeChordScale<TEdo>>.CompareTo(IRelativeChordScale<TEdo>? other) =>
        RelativeChordScaleComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordScale<TEdo>>.Equals(IRelativeChordScale<TEdo>? other) =>
        RelativeChordScaleEqualityComparer<TEdo>.Instance.Equals(this, other);

    /// <summary>
    /// Gives the interval class of a degree measured from this scale's root rather than from the
    /// shape's own origin.
    /// </summary>
    private IIntervalClass<TEdo> DegreeFromRoot(Common.IChordScaleShapeDegree<IInterval<TEdo>> d) =>
        Root.Transpose(d.Interval);
}

/*
 * Chord scale whose root is an interval class rather than a pitch, so it describes a scale
 * relative to a reference point until AbsolutelyFrom anchors it on a pitch. An implementing type
 * provides Root and Shape through their generic interfaces. Nearly every other member is an
 * explicit forwarder that exposes the same data to the enharmonic, scale and shape views, either
 * through the spelled view of this object or through Shape. Members that produce chord prototypes
 * or degrees take them from Shape and shift them by Root. Ordering and equality use the two
 * comparer singletons defined below, which hand root and shape comparers to shared base classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public interface IRelativeChordScale<TEdo> :
    IChordScaleShape<TEdo>,
    IRelativeScale<TEdo>,
    Enharmonic.IRelativeChordScale<TEdo>,
    IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IRelativeChordScale<TEdo>>,
    IComparable<IRelativeChordScale<TEdo>>,
    IEquatable<IRelativeChordScale<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IScaleShape<TEdo> IRelativeScale<TEdo>.Shape => Shape;

    Enharmonic.IScaleShape<TEdo>
        IScale<Enharmonic.IIntervalClass<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IScaleShape<TEdo>>.Shape =>
        Shape;

    IScaleShape<TEdo> IScale<IIntervalClass<TEdo>, IIntervalClass<TEdo>, IScaleShape<TEdo>>.Shape => Shape;

    Enharmonic.IIntervalClass<TEdo> IGetRoot<Enharmonic.IIntervalClass<TEdo>>.Root => Root;

    /// <summary>
    /// Reads the root supplied through IGetRoot&lt;IIntervalClass&lt;TEdo&gt;&gt;, and the
    /// enharmonic Root above forwards here.
    /// </summary>
    new IIntervalClass<TEdo> Root => ((IGetRoot<IIntervalClass<TEdo>>)this).Root;

    Enharmonic.IChordScaleShape<TEdo>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        Shape => Shape;

    /// <summary>
    /// Reads the shape supplied through the spelled IChordScale interface, and the spelled shape
    /// members forward to it.
    /// </summary>
    new IChordScaleShape<TEdo> Shape =>
        ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).Shape;

    /// <summary>
    /// Enharmonic shape members read the spelled IChordScaleShape&lt;TEdo&gt; view of this object,
    /// while the spelled ones below read Shape directly.
    /// </summary>
    IReadOnlyList<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>>
        Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.Degrees => ((IChordScaleShape<TEdo>)this).Degrees;

    IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Common.IChordScaleShape<IInterval<TEdo>>.Degrees =>
        Shape.Degrees;

    IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>>
        Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.HarmonicTones =>
        ((IChordScaleShape<TEdo>)this).HarmonicTones;

    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTones =>
        Shape.HarmonicTones;

    IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>>
        Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.ChordTones =>
        ((IChordScaleShape<TEdo>)this).ChordTones;

    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Common.IChordScaleShape<IInterval<TEdo>>.ChordTones =>
        Shape.ChordTones;

    IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>>
        Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.HarmonicTensions =>
        ((IChordScaleShape<TEdo>)this).HarmonicTensions;

    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTensions =>
        Shape.HarmonicTensions;

    IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>>
        Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.MelodicTensions =>
        ((IChordScaleShape<TEdo>)this).MelodicTensions;

    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Common.IChordScaleShape<IInterval<TEdo>>.MelodicTensions =>
        Shape.MelodicTensions;

    /// <summary>
    /// The scale-level enharmonic degree lists forward to the spelled IChordScale view of this
    /// object rather than to Shape.
    /// </summary>
    IEnumerable<IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>>>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        Degrees => ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).Degrees;

    IEnumerable<IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>>>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        HarmonicTones =>
        ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).HarmonicTones;

    IEnumerable<IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>>>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        ChordTones => ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).ChordTones;

    IEnumerable<IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>>>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        HarmonicTensions =>
        ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).HarmonicTensions;

    IEnumerable<IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>>>
        IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        MelodicTensions =>
        ((IChordScale<IInterval<TEdo>, IIntervalClass<TEdo>, IChordScaleShape<TEdo>>)this).MelodicTensions;

    IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> Enharmonic.IRelativeScale<TEdo>.Degrees =>
        ((IRelativeScale<TEdo>)this).Degrees;

    /// <summary>
    /// Each shape degree's interval is added to Root, which gives positions measured from the
    /// reference point rather than from the scale root. For example, a Root of a perfect fifth and
    /// a degree of a major third yield a major seventh. A new list is built on every read.
    /// </summary>
    IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeScale<TEdo>.Degrees =>
        ((Common.IChordScaleShape<IInterval<TEdo>>)this).Degrees
        .Select(d => Root.Transpose(d.Interval))
        .ToList();

    /// <summary>
    /// Finds the first degree whose Tone equals interval under the enharmonic interval class
    /// comparer. When none does, degree is left null and the result is false.
    /// </summary>
    bool IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>.
        TryGetDegree(Enharmonic.IIntervalClass<TEdo> interval,
            out IChordScaleDegree<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>> degree) =>
        (degree = ((IChordScale<Enharmonic.IInterval<TEdo>, Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordScaleShape<TEdo>>)
            this).Degrees.FirstOrDefault(d => Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance.Equals(d.Tone, interval))) is not null;

    /// <summary>
    /// Delegates to Shape with interval as given, so the lookup is in the shape's own terms and
    /// Root plays no part.
    /// </summary>
    bool Common.IChordScaleShape<IInterval<TEdo>>.TryGetDegree(IInterval<TEdo> interval,
        out IChordScaleShapeDegree<IInterval<TEdo>> degree) =>
        ((Common.IChordScaleShape<IInterval<TEdo>>)Shape).TryGetDegree(interval, out degree);

    IRelativeChordScale<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordScale<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval) => Transpose(interval);

    /// <summary>
    /// Keeps the shape and moves only the root, so transposition leaves the degrees relative to
    /// Root unchanged.
    /// </summary>
    new IRelativeChordScale<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        RelativeChordScale<TEdo>.New(Shape, Root.Transpose(interval));

    /// <summary>
    /// The base-type members return the relative prototypes below, which are also shape prototypes.
    /// </summary>
    IEnumerable<IChordPrototypeShape<TEdo>> IChordScaleShape<TEdo>.GetChordClasses(PlayRootOptions rootPlayed) =>
        GetChordClasses(rootPlayed);

    /// <summary>
    /// Prototypes come from Shape and are then made relative to Root, one per shape prototype and
    /// in the same order. rootPlayed is passed through unchanged.
    /// </summary>
    new IEnumerable<IRelativeChordPrototype<TEdo>> GetChordClasses(PlayRootOptions rootPlayed = default) =>
        Shape.GetChordClasses(rootPlayed).Select(c => c.RelativelyTo(Root));

    IEnumerable<IChordPrototypeShapeB<TEdo>> IChordScaleShape<TEdo>.GetChordClassesB(PlayRootOptions rootPlayed) =>
        GetChordClassesB(rootPlayed);

    new IEnumerable<IRelativeChordPrototypeB<TEdo>> GetChordClassesB(PlayRootOptions rootPlayed = default) =>
        Shape.GetChordClassesB(rootPlayed).Select(c => c.RelativelyTo(Root));

    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMinimalChordClass() => GetMinimalChordClass();

    /// <summary>
    /// Minimal and maximal prototypes follow the same pattern: they are taken from Shape, then set
    /// relative to Root.
    /// </summary>
    new IRelativeChordPrototype<TEdo> GetMinimalChordClass() => Shape.GetMinimalChordClass().RelativelyTo(Root);

    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMaximalChordClass() => GetMaximalChordClass();

    new IRelativeChordPrototype<TEdo> GetMaximalChordClass() => Shape.GetMaximalChordClass().RelativelyTo(Root);

    /// <summary>
    /// Anchors the scale on a pitch by transposing pitch by Root. For example, a Root of a major
    /// second and the pitch C give a scale rooted on D with the same shape.
    /// </summary>
    IChordScale<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => ChordScale<TEdo>.New(Shape, pitch.Transpose(Root));

    /// <summary>
    /// Ordering and equality go through the shared singletons below, so calls through the interface
    /// and direct use of a comparer agree.
    /// </summary>
    int IComparable<IRelativeChordScale<TEdo>>.CompareTo(IRelativeChordScale<TEdo> other) =>
        RelativeChordScaleComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordScale<TEdo>>.Equals(IRelativeChordScale<TEdo> other) =>
        RelativeChordScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/// <summary>
/// Supplies the interval class comparer for roots and the shape comparer to the base class, which
/// does the comparison itself.
/// </summary>
public class RelativeChordScaleComparer<TEdo> :
    ChordScaleComparerBase<IRelativeChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;

    protected override IComparer<IChordScaleShape<TEdo>> _shapeComparer => ChordScaleShapeComparer<TEdo>.Instance;

    public static readonly RelativeChordScaleComparer<TEdo> Instance = new();
}

/// <summary>
/// Equality counterpart of the comparer above: it supplies root and shape equality comparers to the
/// base, and its Instance backs Equals.
/// </summary>
public class RelativeChordScaleEqualityComparer<TEdo> :
    ChordScaleEqualityComparerBase<IRelativeChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>,
        IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer =>
        IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IChordScaleShape<TEdo>> _shapeEqualityComparer =>
        ChordScaleShapeEqualityComparer<TEdo>.Instance;

    public static readonly RelativeChordScaleEqualityComparer<TEdo> Instance = new();
}

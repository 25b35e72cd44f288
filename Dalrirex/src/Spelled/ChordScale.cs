/*
 * Defines a spelled chord scale, which is a chord-scale shape anchored at a root pitch class, and
 * uses default interface members so one object can serve every scale, shape and enharmonic
 * interface it inherits. Most explicit members forward to the spelled Root, Shape and rooted
 * degree members, which are reached through casts. Enharmonic answers come from reading the same
 * member on the spelled interface. Rooted results such as pitch-class degrees, chord prototypes
 * and transpositions are computed from Shape and Root at call time. Ordering and equality go to
 * shared comparer singletons.
 */
using Dalrirex.Infra;
using Dalrirex.Spelling;
using Dalrirex.Common;
using Dalrirex.Enharmonic;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
  /// <summary>
  /// TEdo fixes the tuning for every pitch, interval and shape involved, so all members of one
  /// chord scale share a single Edo.
  /// </summary>
  public interface IChordScale<TEdo> :
        IChordScaleShape<TEdo>,
        IScaleShape<TEdo>,
        Dalrirex.Enharmonic.IScaleShape<TEdo>,
        Dalrirex.Common.IScaleShape<Dalrirex.Enharmonic.IIntervalClass<TEdo>>,
        IComparable<Dalrirex.Enharmonic.IScaleShape<TEdo>>,
        IEquatable<Dalrirex.Enharmonic.IScaleShape<TEdo>>,
        Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>,
        IComparable<IScaleShape<TEdo>>,
        IEquatable<IScaleShape<TEdo>>,
        Dalrirex.Enharmonic.IChordScaleShape<TEdo>,
        Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>,
        IComparable<Dalrirex.Enharmonic.IChordScaleShape<TEdo>>,
        IEquatable<Dalrirex.Enharmonic.IChordScaleShape<TEdo>>,
        Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>,
        IComparable<IChordScaleShape<TEdo>>,
        IEquatable<IChordScaleShape<TEdo>>,
        IScale<TEdo>,
        Dalrirex.Enharmonic.IScale<TEdo>,
        IScale<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IScaleShape<TEdo>>,
        IGetRoot<Dalrirex.Enharmonic.IPitchClass<TEdo>>,
        ITransposable<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IScale<TEdo>>,
        IComparable<Dalrirex.Enharmonic.IScale<TEdo>>,
        IEquatable<Dalrirex.Enharmonic.IScale<TEdo>>,
        IScale<IIntervalClass<TEdo>, IPitchClass<TEdo>, IScaleShape<TEdo>>,
        IGetRoot<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IScale<TEdo>>,
        IComparable<IScale<TEdo>>,
        IEquatable<IScale<TEdo>>,
        Dalrirex.Enharmonic.IChordScale<TEdo>,
        IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>,
        ITransposable<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IChordScale<TEdo>>,
        IComparable<Dalrirex.Enharmonic.IChordScale<TEdo>>,
        IEquatable<Dalrirex.Enharmonic.IChordScale<TEdo>>,
        IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IChordScale<TEdo>>,
        IComparable<IChordScale<TEdo>>,
        IEquatable<IChordScale<TEdo>>
        where TEdo : IEdo<TEdo>
  {
    // Every scale-level view of Shape returns the chord-scale shape; this compiles only because
    // that shape type also implements each of these scale-shape interfaces.
    Dalrirex.Enharmonic.IScaleShape<TEdo> IScale<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IScaleShape<TEdo>>.Shape => Shape;
    IScaleShape<TEdo> IScale<TEdo>.Shape => Shape;
    IScaleShape<TEdo> IScale<IIntervalClass<TEdo>, IPitchClass<TEdo>, IScaleShape<TEdo>>.Shape => Shape;

    // The enharmonic root is the spelled root, so both views always give the same pitch class.
    Dalrirex.Enharmonic.IPitchClass<TEdo> IGetRoot<Dalrirex.Enharmonic.IPitchClass<TEdo>>.Root => Root;
    // The new keyword hides the inherited Root so callers typed as IChordScale get the spelled
    // pitch class; the cast names which inherited member supplies it.
    new IPitchClass<TEdo> Root => (this as IGetRoot<IPitchClass<TEdo>>).Root;

    Dalrirex.Enharmonic.IChordScaleShape<TEdo> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.Shape => Shape;
    // Same pattern as Root: the spelled generic IChordScale member supplies Shape for every other
    // view.
    new IChordScaleShape<TEdo> Shape => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).Shape;

    // Spelled shape-level lists read Shape directly, while each enharmonic list casts this to the
    // spelled shape interface, so the enharmonic answers follow whatever the spelled path returns.
    IReadOnlyList<IChordScaleShapeDegree<Dalrirex.Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>.Degrees => (this as IChordScaleShape<TEdo>).Degrees;
    IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.Degrees => Shape.Degrees;
    IEnumerable<IChordScaleShapeDegree<Dalrirex.Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>.HarmonicTones => (this as IChordScaleShape<TEdo>).HarmonicTones;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTones => Shape.HarmonicTones;
    IEnumerable<IChordScaleShapeDegree<Dalrirex.Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>.ChordTones => (this as IChordScaleShape<TEdo>).ChordTones;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.ChordTones => Shape.ChordTones;
    IEnumerable<IChordScaleShapeDegree<Dalrirex.Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>.HarmonicTensions => (this as IChordScaleShape<TEdo>).HarmonicTensions;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.HarmonicTensions => Shape.HarmonicTensions;
    IEnumerable<IChordScaleShapeDegree<Dalrirex.Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Dalrirex.Enharmonic.IInterval<TEdo>>.MelodicTensions => (this as IChordScaleShape<TEdo>).MelodicTensions;
    IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.MelodicTensions => Shape.MelodicTensions;

    // Rooted degree lists in enharmonic form are read from the spelled generic IChordScale
    // members, which this interface does not define.
    IEnumerable<IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.Degrees => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).Degrees;
    IEnumerable<IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.HarmonicTones => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).HarmonicTones;
    IEnumerable<IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.ChordTones => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).ChordTones;
    IEnumerable<IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.HarmonicTensions => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).HarmonicTensions;
    IEnumerable<IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>> IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.MelodicTensions => (this as IChordScale<IInterval<TEdo>, IPitchClass<TEdo>, IChordScaleShape<TEdo>>).MelodicTensions;

    IReadOnlyCollection<Dalrirex.Enharmonic.IPitchClass<TEdo>> Dalrirex.Enharmonic.IScale<TEdo>.Degrees => (this as IScale<TEdo>).Degrees;
    // Recomputed on each read by transposing Root by every shape degree's interval, in shape
    // order, then copying into a list. For example, a root C with degree intervals unison, major
    // third and perfect fifth gives C, E, G. The enharmonic form above returns this same list.
    IReadOnlyCollection<IPitchClass<TEdo>> IScale<TEdo>.Degrees => (this as Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>).Degrees.Select(d => Root.Transpose(d.Interval)).ToList();

    // Linear search over the enharmonic rooted degrees for the first whose tone equals the given
    // pitch class under the enharmonic pitch-class comparer. If none matches, degree is null and
    // the result is false.
    bool IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>.TryGetDegree(Dalrirex.Enharmonic.IPitchClass<TEdo> interval, out IChordScaleDegree<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>> degree)
        => (degree = (this as IChordScale<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>>).Degrees.FirstOrDefault(d => Dalrirex.Enharmonic.PitchClassEqualityComparer<TEdo>.Instance.Equals(d.Tone, interval))) is not null;

    // The spelled shape lookup takes an interval rather than a pitch, so Shape answers it alone
    // and Root plays no part.
    bool Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>.TryGetDegree(IInterval<TEdo> interval, out IChordScaleShapeDegree<IInterval<TEdo>> degree)
        => Shape.TryGetDegree(interval, out degree);

    // Only the root moves: a new chord scale is built from the unchanged Shape and the shifted
    // Root, and this code does not modify the current instance.
    new IChordScale<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => ChordScale<TEdo>.New(Shape, Root.Transpose(interval));
    IChordScale<TEdo> ITransposable<IIntervalClass<TEdo>, IChordScale<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
        => Transpose(interval);

    // Shape-level callers get the rooted prototypes from the method below. This type-checks
    // because each rooted prototype is also a prototype shape.
    IEnumerable<IChordPrototypeShape<TEdo>> IChordScaleShape<TEdo>.GetChordClasses(PlayRootOptions rootPlayed)
        => GetChordClasses(rootPlayed);
    // By default the root is played. Each relative chord from the shape is anchored at Root.
    new IEnumerable<IChordPrototype<TEdo>> GetChordClasses(PlayRootOptions rootPlayed = PlayRootOptions.Always)
        => Shape.GetChordClasses(rootPlayed).Select(c => c.AbsolutelyFrom(Root));

    // Uses the same anchoring at Root as GetChordClasses, here for the B family of prototypes.
    IEnumerable<IChordPrototypeShapeB<TEdo>> IChordScaleShape<TEdo>.GetChordClassesB(PlayRootOptions rootPlayed)
        => GetChordClassesB(rootPlayed);
    new IEnumerable<IChordPrototypeB<TEdo>> GetChordClassesB(PlayRootOptions rootPlayed = PlayRootOptions.Always)
        => Shape.GetChordClassesB(rootPlayed).Select(c => c.AbsolutelyFrom(Root));

    // Minimal and maximal chord classes are chosen by the shape and then anchored at Root, and the
    // shape-level entry points return these rooted results.
    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMinimalChordClass()
        => GetMinimalChordClass();
    new IChordPrototype<TEdo> GetMinimalChordClass()
        => Shape.GetMinimalChordClass().AbsolutelyFrom(Root);

    IChordPrototypeShape<TEdo> IChordScaleShape<TEdo>.GetMaximalChordClass()
        => GetMaximalChordClass();
    new IChordPrototype<TEdo> GetMaximalChordClass()
        => Shape.GetMaximalChordClass().AbsolutelyFrom(Root);

    // Takes the interval from the given pitch to Root and pairs it with the same shape, so
    // AbsolutelyFrom(pitch) gives this scale back.
    IRelativeChordScale<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeChordScale<TEdo>.New(Shape, pitch.GetIntervalTo(Root));

    // Comparison and equality both go through shared singleton comparers, so every implementer
    // orders and matches chord scales the same way.
    int IComparable<IChordScale<TEdo>>.CompareTo(IChordScale<TEdo>? other)
        => ChordScaleComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordScale<TEdo>>.Equals(IChordScale<TEdo>? other)
        => ChordScaleEqualityComparer<TEdo>.Instance.Equals(this, other);
  }

  /// <summary>
  /// Gives the base comparer a pitch-class comparer and a chord-scale shape comparer; the base
  /// class decides how the two are combined.
  /// </summary>
  public class ChordScaleComparer<TEdo> : ChordScaleComparerBase<IChordScale<TEdo>, IChordScaleShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
  {
    /// <summary>
    /// Holds no per-instance state, so one shared copy serves every caller.
    /// </summary>
    public static readonly ChordScaleComparer<TEdo> Instance = new();

    protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
    protected override IComparer<IChordScaleShape<TEdo>> _shapeComparer => ChordScaleShapeComparer<TEdo>.Instance;
  }
}

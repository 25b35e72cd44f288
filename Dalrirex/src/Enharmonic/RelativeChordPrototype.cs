/*
 * Builds a chord with no fixed pitch from a shape and a root interval class. Its tone classes are
 * computed once in the constructor, by transposing the root by each of the shape's intervals, and
 * handed to the base class. Membership, tone classes and the equivalence ratio are served by the
 * base class, and several explicit interface members forward to it so that each inherited
 * interface sees the same data.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototype<TEdo> :
    ChordPrototypeBase<IInterval<TEdo>, IIntervalClass<TEdo>>
    , IRelativeChordPrototype<TEdo>
    where TEdo : IEdo<TEdo>
{
    public static IRelativeChordPrototype<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root) => new RelativeChordPrototype<TEdo>(shape, root);
    /// <summary>
    /// Each shape interval is applied to the root, so a root r with intervals a and b gives the
    /// tone classes r transposed by a and r transposed by b.
    /// </summary>
    public RelativeChordPrototype(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root) : base(root, shape.Intervals.Select(root.Transpose)) => this.shape = shape;
    /// <summary>
    /// Several interfaces declare members with the same name, so each is mapped explicitly onto the
    /// base implementation.
    /// </summary>
    bool IRelativeChordClassR<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => base.Contains(intervalClass);
    IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeChordClass<TEdo>.ToneClasses => base.ToneClasses;
    Fraction Dalrirex.Continuous.IRelativeChordClass.EquivalenceRatio => base.EquivalenceRatio;
    IReadOnlyCollection<IIntervalClass<TEdo>> Dalrirex.Common.IChordClass<IIntervalClass<TEdo>>.ToneClasses => base.ToneClasses;
    bool Dalrirex.Common.IChordClass<IIntervalClass<TEdo>>.Contains(IIntervalClass<TEdo> pitchClass) => base.Contains(pitchClass);

    /// <summary>
    /// The base class uses this for membership tests on tone classes.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    private readonly IChordBShape<TEdo> shape;
    public override IChordBShape<TEdo> Shape => shape;

    /// <summary>
    /// Looks the interval class up among the shape's intervals, by interval class equality.
    /// </summary>
    public bool ContainsInterval(IIntervalClass<TEdo> interval) => Shape.Intervals.Contains(interval, IntervalClassEqualityComparer<TEdo>.Instance);
}

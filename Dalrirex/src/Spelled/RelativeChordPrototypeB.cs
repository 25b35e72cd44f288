/*
 * Builds a chord prototype from a shape, a root and a bass, all in interval-class terms. The
 * constructor transposes the root by each of the shape's intervals and passes the results to the
 * base class as the tone classes, along with the root and the bass. The shape itself is kept for
 * Shape. The explicit interface members forward to the base class's BassClass, Contains,
 * ToneClasses and EquivalenceRatio, so every interface view reports the same data.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
namespace Dalrirex.Spelled;

public partial class RelativeChordPrototypeB<TEdo> : ChordPrototypeBase<IInterval<TEdo>, IIntervalClass<TEdo>>
    , IRelativeChordPrototypeB<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly IChordBShape<TEdo> _shape;

    /// <summary>
    /// Gives the base class the interval-class equality it uses to compare tones.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer =>
        IntervalClassEqualityComparer<TEdo>.Instance;

    public override IChordBShape<TEdo> Shape => _shape;

    public static IRelativeChordPrototypeB<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root, IIntervalClass<TEdo> bass) =>
        new RelativeChordPrototypeB<TEdo>(shape, root, bass);
    /// <summary>
    /// The tone classes come from the root and the shape's intervals. The bass is passed as given,
    /// with no check here that it is one of those tones.
    /// </summary>
    private RelativeChordPrototypeB(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root, IIntervalClass<TEdo> bass)
        : base(root, shape.Intervals.Select(interval => root.Transpose(interval)), bass) => _shape = shape;

    /// <summary>
    /// These explicit members let the class satisfy each overlapping interface. Each one reuses the
    /// base class result and adds no logic.
    /// </summary>
    IIntervalClass<TEdo> IRelativeChordPrototypeB<TEdo>.BassClass => BassClass;

    IIntervalClass<TEdo> IRelativeChordClassRB<TEdo>.BassClass => BassClass;
    bool IRelativeChordClassRB<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => Contains(intervalClass);
    bool IRelativeChordClassR<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => Contains(intervalClass);

    IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => BassClass;

    IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeChordClass<TEdo>.ToneClasses => ToneClasses;
    Infra.Fraction Continuous.IRelativeChordClass.EquivalenceRatio => EquivalenceRatio;
    IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClass<IIntervalClass<TEdo>>.ToneClasses => ToneClasses;
    bool Common.IChordClass<IIntervalClass<TEdo>>.Contains(IIntervalClass<TEdo> pitchClass) => Contains(pitchClass);

    IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass;
}

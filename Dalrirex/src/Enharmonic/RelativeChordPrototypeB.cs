/*
 * Holds a chord prototype made of interval classes, built from a chord shape, a root and a bass.
 * The base receives the root, the shape's intervals each transposed from that root as the tones,
 * and the bass. Tone matching uses interval-class equality. The explicit interface members forward
 * to the base's BassClass, ToneClasses, Contains and EquivalenceRatio, so every interface view
 * reads the same state.
 */
using Dalrirex.Common;
using Dalrirex.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class RelativeChordPrototypeB<TEdo>(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root, IIntervalClass<TEdo> bass) : 
    ChordPrototypeBase<IInterval<TEdo>, IIntervalClass<TEdo>>(root, shape.Intervals.Select(root.Transpose), bass), 
    IRelativeChordPrototypeB<TEdo>
    where TEdo : IEdo<TEdo>
{
    public static IRelativeChordPrototypeB<TEdo> New(IChordBShape<TEdo> shape, IIntervalClass<TEdo> root, 
        IIntervalClass<TEdo> bass) =>
            new RelativeChordPrototypeB<TEdo>(shape, root, bass);

    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer =>
            IntervalClassEqualityComparer<TEdo>.Instance;

    /// <summary>
    /// Kept as a field so that Shape can return the narrower IChordBShape type.
    /// </summary>
    private readonly IChordBShape<TEdo> _shape = shape;
    public override IChordBShape<TEdo> Shape => _shape;

    IIntervalClass<TEdo> IRelativeChordPrototypeB<TEdo>.BassClass => BassClass;
    IIntervalClass<TEdo> IRelativeChordClassRB<TEdo>.BassClass => BassClass;
    bool IRelativeChordClassRB<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => base.Contains(intervalClass);
    bool IRelativeChordClassR<TEdo>.Contains(IIntervalClass<TEdo> intervalClass) => base.Contains(intervalClass);
    IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => base.BassClass;
    IReadOnlyCollection<IIntervalClass<TEdo>> IRelativeChordClass<TEdo>.ToneClasses => base.ToneClasses;
    Fraction Continuous.IRelativeChordClass.EquivalenceRatio => base.EquivalenceRatio;
    IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClass<IIntervalClass<TEdo>>.ToneClasses => ToneClasses;
    bool Common.IChordClass<IIntervalClass<TEdo>>.Contains(IIntervalClass<TEdo> pitchClass) => base.Contains(pitchClass);
    IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => base.BassClass;
}

/*
 * Models a spelled chord class as a set of pitch classes plus a bass class and a soprano class.
 * The pitch-class equality and ordering comparers are handed to the shared chord-class base
 * through the overridden properties. Instances come only from New, since the constructor is
 * private. The constructor also derives EquivalenceRatio from the tones.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassBS<TEdo> : Common.ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassBS<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
    public Infra.Fraction EquivalenceRatio { get; }

    public static IChordClassBS<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bass, IPitchClass<TEdo> soprano) =>
        new ChordClassBS<TEdo>(tones, bass, soprano);

    /// <summary>
    /// Passes null as the base's second argument, and reads the tones sequence a second time to
    /// derive EquivalenceRatio.
    /// </summary>
    private ChordClassBS(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bass, IPitchClass<TEdo> soprano) : base(tones, null, bass, soprano) =>
        EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);

    // explicit ties changing the return type of the common BassClass/SopranoClass interface
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => SopranoClass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => SopranoClass;
}

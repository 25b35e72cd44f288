/*
 * Models a set of spelled pitch classes with a concrete bass pitch and a concrete soprano pitch,
 * and provides comparers that order and equate such chords. The chord class passes its tones, bass
 * and soprano to the shared ChordClassBase and adds only the equivalence ratio derived from the
 * tones. Its explicit interface members route every overlapping Bass, Soprano, BassClass and
 * SopranoClass view to the single value held by the base. The two comparers are stateless
 * singletons that plug the spelled pitch and pitch-class comparers into generic base logic.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class ChordClassBxSx<TEdo> : ChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassBxSx<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The base uses these three to match tones, compare intervals and order tones, so changing any
    /// of them changes identity and ordering for every spelled bass-soprano chord.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IChordClassBxSx<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitch<TEdo> bass, IPitch<TEdo> soprano)
        => new ChordClassBxSx<TEdo>(tones, bass, soprano);
    /// <summary>
    /// Only the tones, bass and soprano slots of the base receive values here; the other three base
    /// slots are passed null.
    /// </summary>
    private ChordClassBxSx(IEnumerable<IPitchClass<TEdo>> tones, IPitch<TEdo> bass, IPitch<TEdo> soprano)
        : base(tones, null, null, null, bass, soprano)
    {
        EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio<IPitchClass<TEdo>>(tones);
    }

    /// <summary>
    /// Each of these views returns the same base value, so a caller gets one bass and one soprano
    /// whichever interface it reads through.
    /// </summary>
    IPitch<TEdo> IChordClassBxSx<TEdo>.Soprano => base.Soprano;
    IPitch<TEdo> IChordClassBxSx<TEdo>.Bass => base.Bass;
    IPitch<TEdo> IChordClassBSx<TEdo>.Soprano => base.Soprano;
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
    IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => base.Soprano;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;
    IPitch<TEdo> IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>.Bass => base.Bass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;
}

public class ChordClassBxSxComparer<TEdo> : ChordClassBxSxComparerBase<IChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordClassBxSxComparer<TEdo> Instance = new();
    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;
}

public class ChordClassBxSxEqualityComparer<TEdo> : ChordClassBxSxEqualityComparerBase<IChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordClassBxSxEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;
}

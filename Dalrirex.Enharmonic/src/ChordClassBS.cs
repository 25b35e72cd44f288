/*
 * Represents a chord of EDO pitch classes carrying both a bass and a soprano, passed to the base
 * constructor's third and fourth slots alongside the tones. It uses the same comparers and
 * equivalence-ratio computation as the plain and bass-only chord classes. BassClass and
 * SopranoClass are implemented explicitly for each interface that declares them. All four
 * implementations forward to the base, so a caller gets the same value through any interface.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class ChordClassBS<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassBS<TEdo>
    where TEdo : IEdo<TEdo> {
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer {
        get {
            return PitchClassEqualityComparer<TEdo>.Instance;
        }
    }

    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer {
        get {
            return IntervalClassEqualityComparer<TEdo>.Instance;
        }
    }

    protected override IComparer<IPitchClass<TEdo>> Comparer {
        get {
            return PitchClassComparer<TEdo>.Instance;
        }
    }

    public Fraction EquivalenceRatio {
        get;
    }

    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass {
        get {
            return base.BassClass;
        }
    }

    /// <summary>
    /// IChordClassS and IGetSopranoClass each need their own explicit SopranoClass, mirroring the
    /// two BassClass implementations.
    /// </summary>
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass {
        get {
            return base.SopranoClass;
        }
    }

    IPitchClass<TEdo> Common.IGetBassClass<IPitchClass<TEdo>>.BassClass {
        get {
            return base.BassClass;
        }
    }

    IPitchClass<TEdo> Common.IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass {
        get {
            return base.SopranoClass;
        }
    }

    public static IChordClassBS<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bass,
        IPitchClass<TEdo> soprano) {
        return new ChordClassBS<TEdo>(tones, bass, soprano);
    }

    /// <summary>
    /// Bass and soprano are handed on as given; only the tones feed the equivalence ratio.
    /// </summary>
    private ChordClassBS(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bass,
        IPitchClass<TEdo> soprano) : base(tones, null, bass, soprano) {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }
}

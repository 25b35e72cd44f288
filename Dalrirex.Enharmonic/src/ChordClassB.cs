/*
 * Represents a chord of EDO pitch classes with a designated bass. It is built like the plain chord
 * class, from the same three comparers and the same equivalence-ratio computation from the tones.
 * The bass is passed into the base constructor's third slot.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class ChordClassB<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassB<TEdo>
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

    /// <summary>
    /// Both IChordClassB and IGetBassClass declare BassClass, so each gets its own explicit
    /// implementation. Both return the base's stored bass, so the value matches whichever interface
    /// is used.
    /// </summary>
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass {
        get {
            return base.BassClass;
        }
    }

    IPitchClass<TEdo> Common.IGetBassClass<IPitchClass<TEdo>>.BassClass {
        get {
            return base.BassClass;
        }
    }

    public static IChordClassB<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bass) {
        return new ChordClassB<TEdo>(tones, bass);
    }

    /// <summary>
    /// Only the tones feed the equivalence ratio; nothing here checks the bass against them.
    /// </summary>
    private ChordClassB(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bass) : base(tones, null, bass, null) {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }
}

/*
 * Represents an unordered chord of pitch classes from an EDO family. The base class holds the
 * tones, and this subclass supplies the pitch-class equality, interval-class equality and
 * pitch-class ordering comparers the base asks for. Instances come only from New, which calls the
 * private constructor. That constructor passes null to every base slot after the tones and keeps
 * the equivalence ratio that Op derives from the tones.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class ChordClass<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClass<TEdo>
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

    public static IChordClass<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones) {
        return new ChordClass<TEdo>(tones);
    }

    private ChordClass(IEnumerable<IPitchClass<TEdo>> tones) : base(tones, null, null, null) {
        // The same tones argument goes both to the base constructor and to this call, so a lazily
        // generated sequence may be read twice.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }
}

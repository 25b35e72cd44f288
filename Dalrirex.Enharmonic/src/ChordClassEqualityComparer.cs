/*
 * Singleton equality comparer for plain chord classes. The base class does the comparing; this
 * subclass provides the pitch-class equality comparer and the pitch-class ordering that the base
 * asks for.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordClassEqualityComparer<TEdo> : ChordClassEqualityComparerBase<IChordClass<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly ChordClassEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer {
        get {
            return PitchClassEqualityComparer<TEdo>.Instance;
        }
    }

    protected override IComparer<IPitchClass<TEdo>> _pitchComparer {
        get {
            return PitchClassComparer<TEdo>.Instance;
        }
    }
}

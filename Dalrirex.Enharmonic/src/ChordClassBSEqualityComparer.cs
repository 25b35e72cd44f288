/*
 * Singleton equality comparer for chord classes with bass and soprano. The base class performs the
 * comparison; this subclass only supplies the pitch-class equality comparer and the pitch-class
 * ordering the base requests.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordClassBSEqualityComparer<TEdo> :
    ChordClassBSEqualityComparerBase<IChordClassBS<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly ChordClassBSEqualityComparer<TEdo> Instance = new();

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

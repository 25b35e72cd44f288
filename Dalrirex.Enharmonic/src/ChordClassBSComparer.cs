/*
 * Singleton ordering for chord classes with bass and soprano. The base comparer does the work,
 * given the pitch-class ordering supplied here.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordClassBSComparer<TEdo> : ChordClassBSComparerBase<IChordClassBS<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly ChordClassBSComparer<TEdo> Instance = new();

    protected override IComparer<IPitchClass<TEdo>> _pitchComparer {
        get {
            return PitchClassComparer<TEdo>.Instance;
        }
    }
}

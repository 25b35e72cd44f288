/*
 * Singleton ordering for chord classes with a bass. The base comparer does the comparing, and this
 * subclass plugs in the pitch-class ordering it needs.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordClassBComparer<TEdo> : ChordClassBComparerBase<IChordClassB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly ChordClassBComparer<TEdo> Instance = new();

    protected override IComparer<IPitchClass<TEdo>> _pitchComparer {
        get {
            return PitchClassComparer<TEdo>.Instance;
        }
    }
}

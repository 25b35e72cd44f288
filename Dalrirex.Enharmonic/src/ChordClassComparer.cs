/*
 * Singleton ordering for plain chord classes. The base comparer does the comparison, using the
 * pitch-class ordering supplied here.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordClassComparer<TEdo> : ChordClassComparerBase<IChordClass<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly ChordClassComparer<TEdo> Instance = new();

    protected override IComparer<IPitchClass<TEdo>> _pitchComparer {
        get {
            return PitchClassComparer<TEdo>.Instance;
        }
    }
}

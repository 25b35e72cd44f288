/*
 * Tests chord classes for equality by giving VoiceChordClassEqualityComparerBase the enharmonic
 * pitch-class equality comparer for their tones.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassEqualityComparer<TEdo>
    : VoiceChordClassEqualityComparerBase<IVoiceChordClass<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>>
        _pitchEqualityComparer => Enharmonic.PitchClassEqualityComparer<TEdo>.Instance;
    /// <summary>
    /// Shared instance; the public constructor still allows separate ones.
    /// </summary>
    public static readonly VoiceChordClassEqualityComparer<TEdo> Instance = new();
    public VoiceChordClassEqualityComparer() {
    }
}

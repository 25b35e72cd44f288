/*
 * Orders chord classes by giving VoiceChordClassComparerBase the enharmonic pitch-class comparer
 * for their tones.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassComparer<TEdo>
    : VoiceChordClassComparerBase<IVoiceChordClass<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitchClass<TEdo>>
        _pitchComparer => Enharmonic.PitchClassComparer<TEdo>.Instance;
    /// <summary>
    /// Shared instance; the public constructor still allows separate ones.
    /// </summary>
    public static readonly VoiceChordClassComparer<TEdo> Instance = new();
    public VoiceChordClassComparer() {
    }
}

/*
 * Orders relative voice chords by giving VoiceChordComparerBase the enharmonic interval comparer
 * for their voices.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeVoiceChordComparer<TEdo>
    : VoiceChordComparerBase<IRelativeVoiceChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IInterval<TEdo>>
        _pitchComparer => Enharmonic.IntervalComparer<TEdo>.Instance;
    /// <summary>
    /// Shared instance; the public constructor still allows separate ones.
    /// </summary>
    public static readonly RelativeVoiceChordComparer<TEdo> Instance = new();
    public RelativeVoiceChordComparer() {
    }
}

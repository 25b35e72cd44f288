/*
 * Tests relative voice chords for equality by giving VoiceChordEqualityComparerBase the enharmonic
 * interval equality comparer for the voices.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeVoiceChordEqualityComparer<TEdo>
    : VoiceChordEqualityComparerBase<IRelativeVoiceChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IInterval<TEdo>>
        _pitchEqualityComparer => Enharmonic.IntervalEqualityComparer<TEdo>.Instance;
    /// <summary>
    /// Shared instance; the public constructor still allows separate ones.
    /// </summary>
    public static readonly RelativeVoiceChordEqualityComparer<TEdo> Instance = new();
    public RelativeVoiceChordEqualityComparer() {
    }
}

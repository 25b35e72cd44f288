/*
 * Tests spelled voice chords for equality, using the shared base with spelled pitch equality as
 * the per-voice test.
 */
using System.Collections.Generic;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
public class VoiceChordEqualityComparer<TEdo>
    : Dalrirex.Common.VoiceChordEqualityComparerBase<IVoiceChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordEqualityComparer<TEdo> Instance = new VoiceChordEqualityComparer<TEdo>();
    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
}

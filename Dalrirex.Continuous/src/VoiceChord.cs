/*
 * Concrete voice chord of absolute pitches. VoiceChordBase gets the pitch comparers for tone
 * equality and ordering, and New is the only way to build one.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class VoiceChord : VoiceChordBase<IPitch>, IVoiceChord
{
    protected override IEqualityComparer<IPitch> ToneEqualityComparer => PitchEqualityComparer.Instance;
    protected override IComparer<IPitch> ToneComparer => PitchComparer.Instance;

    
    public static IVoiceChord New(IEnumerable<IPitch> voices) => new VoiceChord(voices);

    private VoiceChord(IEnumerable<IPitch> voices) : base(voices) {}
}

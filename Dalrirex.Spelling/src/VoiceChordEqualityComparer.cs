/*
 * Tests voice chords of pitches for equality through the voice chord base, with
 * PitchEqualityComparer deciding when two pitches match.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class VoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordEqualityComparer Instance = new VoiceChordEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
}

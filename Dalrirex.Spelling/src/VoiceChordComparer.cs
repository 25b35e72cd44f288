/*
 * Orders voice chords of pitches by handing PitchComparer, which keys on range, note name and
 * alteration, to the voice chord base.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class VoiceChordComparer : VoiceChordComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordComparer Instance = new VoiceChordComparer();

    protected override System.Collections.Generic.IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
}

/*
 * Orders voice chords through VoiceChordComparerBase, giving it PitchComparer to rank individual
 * pitches.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class VoiceChordComparer : VoiceChordComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordComparer Instance = new();

    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
}

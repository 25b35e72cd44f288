/*
 * Decides equality of voice chords through VoiceChordEqualityComparerBase, giving it
 * PitchEqualityComparer to match pitches by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class VoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IVoiceChord, IPitch>
{
    public static readonly VoiceChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
}

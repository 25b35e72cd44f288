/*
 * Tests relative voice chords for equality through the shared voice chord base, with
 * IntervalEqualityComparer deciding when two intervals match.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeVoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordEqualityComparer Instance = new RelativeVoiceChordEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
}

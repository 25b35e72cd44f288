/*
 * Decides equality of relative voice chords through VoiceChordEqualityComparerBase, giving it
 * IntervalEqualityComparer to match intervals by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeVoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
}

/*
 * Orders relative voice chords through VoiceChordComparerBase, giving it IntervalComparer to rank
 * intervals by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeVoiceChordComparer : VoiceChordComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordComparer Instance = new();

    protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
}

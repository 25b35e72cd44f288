/*
 * Orders relative voice chords by handing IntervalComparer to the shared voice chord comparer base
 * as its element order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeVoiceChordComparer : VoiceChordComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordComparer Instance = new RelativeVoiceChordComparer();

    protected override System.Collections.Generic.IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
}

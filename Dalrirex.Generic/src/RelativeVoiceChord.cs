/*
 * Models a chord whose voices are intervals rather than pitches, wiring interval comparers into
 * the generic voice-chord bases for chord ordering, chord equality and per-voice comparison.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public class RelativeVoiceChordComparer : VoiceChordComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordComparer Instance = new();

    protected override IComparer<IInterval> _pitchComparer
        => IntervalComparer.Instance;
}

public class RelativeVoiceChordEqualityComparer : VoiceChordEqualityComparerBase<IRelativeVoiceChord, IInterval>
{
    public static readonly RelativeVoiceChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IInterval> _pitchEqualityComparer
        => IntervalEqualityComparer.Instance;
}

public class RelativeVoiceChord : ConformableVoiceChordBase<IInterval, IIntervalClass>, IRelativeVoiceChord
{
    /// <summary>
    /// Class equality uses the conformed degree change, so intervals of 2 and 9 degrees count as
    /// the same class when voices are conformed.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass> ClassEqualityComparer
        => IntervalClassEqualityComparer.Instance;

    protected override IEqualityComparer<IInterval> ToneEqualityComparer
        => IntervalEqualityComparer.Instance;

    protected override IComparer<IInterval> ToneComparer
        => IntervalComparer.Instance;

    /// <summary>
    /// The constructor is private, so this factory is the only way to build one, and callers
    /// receive the interface.
    /// </summary>
    public static IRelativeVoiceChord New(IEnumerable<IInterval> intervals)
        => new RelativeVoiceChord(intervals);

    private RelativeVoiceChord(IEnumerable<IInterval> intervals) : base(intervals)
    {
    }
}

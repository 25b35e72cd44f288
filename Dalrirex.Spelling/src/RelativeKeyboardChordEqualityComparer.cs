/*
 * Tests relative keyboard chords for equality through the shared keyboard chord base, with
 * IntervalEqualityComparer deciding when two intervals match.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeKeyboardChordEqualityComparer : KeyboardChordEqualityComparerBase<IRelativeKeyboardChord, IInterval>
{
    public static readonly RelativeKeyboardChordEqualityComparer Instance = new RelativeKeyboardChordEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
}

/*
 * Decides equality of relative chords through ChordEqualityComparerBase, giving it
 * IntervalEqualityComparer to match individual intervals by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeChordEqualityComparer : ChordEqualityComparerBase<IRelativeChord, IInterval>
{
    public static readonly RelativeChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
}

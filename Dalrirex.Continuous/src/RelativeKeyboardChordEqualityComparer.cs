/*
 * Decides equality of relative keyboard chords through KeyboardChordEqualityComparerBase, giving
 * it IntervalEqualityComparer to match intervals by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeKeyboardChordEqualityComparer : 
    KeyboardChordEqualityComparerBase<IRelativeKeyboardChord, IInterval>
{
    public static readonly RelativeKeyboardChordEqualityComparer Instance = new();

    protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
}

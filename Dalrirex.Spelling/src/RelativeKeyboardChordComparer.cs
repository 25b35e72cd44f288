/*
 * Orders relative keyboard chords by handing IntervalComparer to the shared keyboard chord
 * comparer base as its element order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeKeyboardChordComparer : KeyboardChordComparerBase<IRelativeKeyboardChord, IInterval>
{
    public static readonly RelativeKeyboardChordComparer Instance = new RelativeKeyboardChordComparer();

    protected override System.Collections.Generic.IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
}

/*
 * Orders relative keyboard chords through KeyboardChordComparerBase, giving it IntervalComparer to
 * rank intervals by rounded value.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeKeyboardChordComparer : 
    KeyboardChordComparerBase<IRelativeKeyboardChord, IInterval>
{
    public static readonly RelativeKeyboardChordComparer Instance = new();

    protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
}

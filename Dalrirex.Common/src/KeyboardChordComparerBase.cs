/*
 * Orders keyboard chords by their left hands first and, only on a tie, by their right hands,
 * comparing each with the subclass's pitch comparer. Null chords sort first.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class KeyboardChordComparerBase<TChord, TPtch> : IComparer<TChord>
    where TChord : IKeyboardChord<TPtch>
{
    protected abstract IComparer<TPtch> _pitchComparer { get; }


    public int Compare(TChord? x, TChord? y)
    {
        bool isXNull = x is null;
        bool isYNull = y is null;
        if (isXNull && isYNull)
        {
            return 0;
        }
        else if (isXNull && !isYNull)
        {
            return -1;
        }
        else if (!isXNull && isYNull)
        {
            return 1;
        }
        int result = x!.LeftHand.CompareAlphabeticallyTo(y!.LeftHand, _pitchComparer);
        // A nonzero left-hand result settles the order, and the right hand is not looked at.
        if (result != 0)
        {
            return result;
        }
        return x.RightHand.CompareAlphabeticallyTo(y.RightHand, _pitchComparer);
    }
}

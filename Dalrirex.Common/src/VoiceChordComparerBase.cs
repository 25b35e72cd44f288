/*
 * Orders voice chords by comparing their sorted voice lists with the subclass's pitch comparer,
 * and puts a null chord before any non-null one.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordComparerBase<TChord, TPtch> : IComparer<TChord>
    where TChord : IVoiceChord<TPtch>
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
        // Both chords are non-null here, and the comparison uses every voice, including doubled
        // ones.
        return x!.Voices.CompareAlphabeticallyTo(y!.Voices, _pitchComparer);
    }
}

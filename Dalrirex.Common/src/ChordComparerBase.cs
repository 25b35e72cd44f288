/*
 * Orders chords by comparing their tone lists with CompareAlphabeticallyTo using the pitch
 * comparer. A null chord sorts before any other chord, and two nulls tie.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordComparerBase<TChord, TPtch> : IComparer<TChord> where TChord : IChord<TPtch> {
    protected abstract IComparer<TPtch> _pitchComparer { get; }
    public int Compare(TChord x, TChord y) {
        bool xn = x == null;
        bool yn = y == null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        return x.Tones.CompareAlphabeticallyTo(y.Tones, _pitchComparer);
    }
}

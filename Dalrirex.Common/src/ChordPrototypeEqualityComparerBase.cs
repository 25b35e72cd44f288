/*
 * Counts two chord prototypes equal when their roots match under the class equality comparer and
 * their shapes match under the shape equality comparer. BassClass and ToneClasses take no part.
 * GetHashCode combines the same two hashes, so equal prototypes hash alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordPrototypeEqualityComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IEqualityComparer<TChord>
    where TChord : IChordPrototype<TIntv, TPtchCls, TChordShape>
    where TChordShape : IChordShape<TIntv>
{
    protected abstract IEqualityComparer<TChordShape> _shapeEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }

    public bool Equals(TChord? x, TChord? y)
    {
        bool xnull = x == null;
        bool ynull = y == null;
        if (xnull && ynull)
            return true;
        // A null prototype equals only another null.
        if (xnull || ynull) 
            return false;

        return _classEqualityComparer.Equals(x!.Root, y!.Root) &&
            _shapeEqualityComparer.Equals(x.Shape, y.Shape);
    }

    public int GetHashCode([DisallowNull] TChord chord)
    {
        return HashCode.Combine(_classEqualityComparer.GetHashCode(chord.Root), _shapeEqualityComparer.GetHashCode(chord.Shape));
    }
}

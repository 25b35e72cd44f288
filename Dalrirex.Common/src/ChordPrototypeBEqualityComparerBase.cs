/*
 * Counts two chord prototypes equal when Root and BassClass match under the class equality
 * comparer and their shapes match under the shape equality comparer. ToneClasses is not consulted.
 * GetHashCode combines the hashes of the same three parts, so equal prototypes hash alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;
public abstract class ChordPrototypeBEqualityComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IEqualityComparer<TChord>
    where TChord : IChordPrototypeB<TIntv, TPtchCls, TChordShape>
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
        if (xnull || ynull) 
            return false;

        // The && chain stops at the first mismatch, so Shape is compared only when the root and
        // bass class already agree.
        return _classEqualityComparer.Equals(x!.Root, y!.Root) &&
            _classEqualityComparer.Equals(x.BassClass, y.BassClass) &&
            _shapeEqualityComparer.Equals(x.Shape, y.Shape);
    }

    public int GetHashCode([DisallowNull] TChord chord)
    {
        return HashCode.Combine(
            _classEqualityComparer.GetHashCode(chord.Root),
            _classEqualityComparer.GetHashCode(chord.BassClass),
            _shapeEqualityComparer.GetHashCode(chord.Shape));
    }
}

/*
 * Decides whether two chords are equal from two parts only: the interval to the bass, compared
 * with the subclass's pitch-class comparer, and the shape, compared with its shape comparer.
 * GetHashCode mixes the hashes from those same two comparers, so chords that Equals accepts get
 * the same hash whenever each comparer keeps its own Equals and GetHashCode consistent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordPrototypeShapeBEqualityComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IEqualityComparer<TChord>
    where TChord : IChordPrototypeShapeB<TIntv, TPtchCls, TChordShape>
    where TChordShape : IChordShape<TIntv>
{
    protected abstract IEqualityComparer<TChordShape> _shapeEqualityComparer { get; }
    protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }


    public bool Equals(TChord? x, TChord? y)
    {
        bool isXNull = x is null;
        bool isYNull = y is null;
        if (isXNull && isYNull)
        {
            return true;
        }
        else if (isXNull || isYNull)
        {
            return false;
        }
        // The shape comparison runs only when the intervals to the bass already match.
        return _classEqualityComparer.Equals(x!.IntervalToBass, y!.IntervalToBass) &&
               _shapeEqualityComparer.Equals(x.Shape, y.Shape);
    }


    public int GetHashCode([DisallowNull] TChord chord)
    {
        return HashCode.Combine(_classEqualityComparer.GetHashCode(chord.IntervalToBass),
                                _shapeEqualityComparer.GetHashCode(chord.Shape));
    }
}

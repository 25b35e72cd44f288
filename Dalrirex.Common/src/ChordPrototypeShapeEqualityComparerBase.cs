/*
 * Nulls are equal only to each other, and non-null chords defer entirely to the shape equality
 * comparer. The hash is that comparer's hash of the shape.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Infra;

namespace Dalrirex.Common;

/// <summary>
/// Chords are equal by shape alone, and the hash uses only the shape to match.
/// </summary>
public abstract class ChordPrototypeShapeEqualityComparerBase<TChord, TChordShape, TIntv, TPtchCls> : IEqualityComparer<TChord>
    where TChord : IChordPrototypeShape<TIntv, TPtchCls, TChordShape>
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

        // Bass intervals are not compared, so chords with equal shapes and different basses are
        // equal.
        return _shapeEqualityComparer.Equals(x!.Shape, y!.Shape);
    }

    public int GetHashCode([DisallowNull] TChord chord)
    {
        // The shape hash is returned unchanged, so it agrees with Equals as far as the shape
        // equality comparer is consistent.
        return _shapeEqualityComparer.GetHashCode(chord.Shape);
    }
}

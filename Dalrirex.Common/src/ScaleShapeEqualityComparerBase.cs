/*
 * Treats two scale shapes as equal when their interval degree lists match element by element, and
 * hashes them in a matching, order-sensitive way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace Dalrirex.Common
{
    public abstract class ScaleShapeEqualityComparerBase<TChord, TIntv> :
        IEqualityComparer<TChord>
        where TChord : IScaleShape<TIntv>
    {
        protected abstract IEqualityComparer<TIntv> _intervalEqualityComparer { get; }

        public bool Equals(TChord x, TChord y)
        {
            var xIsNull = (x == null);
            var yIsNull = (y == null);

            if (xIsNull && yIsNull) { return true; }
            else if (!xIsNull && !yIsNull)
            {
                // SequenceEqual needs equal lengths and equal items at each position, so degrees
                // 1,3,5 differ from 1,5,3.
                return (
                    x.IntervalDegrees.SequenceEqual(
                        y.IntervalDegrees,
                        _intervalEqualityComparer
                    )
                );
            }
            else { return false; }
        }

        public int GetHashCode([DisallowNull] TChord chord)
        {
            var intvHash = default(System.HashCode);

            // Adding each degree's hash in list order mirrors SequenceEqual, so reordered lists
            // usually hash differently.
            foreach (var interval in chord.IntervalDegrees)
            {
                intvHash.Add(_intervalEqualityComparer.GetHashCode(interval));
            }

            return intvHash.ToHashCode();
        }
    }
}

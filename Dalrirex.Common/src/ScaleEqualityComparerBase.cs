/*
 * Treats two scales as equal when their roots and their shapes are equal under comparers supplied
 * by subclasses, and hashes the same two parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace Dalrirex.Common
{
    public abstract class ScaleEqualityComparerBase<TChord, TSclShp, TIntv, TPtchCls> :
        IEqualityComparer<TChord>
        where TChord : IScale<TIntv, TPtchCls, TSclShp>
        where TSclShp : IScaleShape<TIntv>
    {
        protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }
        protected abstract IEqualityComparer<TSclShp> _shapeEqualityComparer { get; }

        public bool Equals(TChord x, TChord y)
        {
            var xIsNull = (x == null);
            var yIsNull = (y == null);

            // Two nulls are equal, and a single null is unequal to any scale.
            if (xIsNull && yIsNull) { return true; }
            else if (!xIsNull && !yIsNull)
            {
                return (
                    _classEqualityComparer.Equals(x.Root, y.Root) &&
                    _shapeEqualityComparer.Equals(x.Shape, y.Shape)
                );
            }
            else { return false; }
        }

        /// <summary>
        /// Uses the same comparers as Equals, so scales that are equal there produce equal hashes.
        /// The chord must not be null.
        /// </summary>
        public int GetHashCode([DisallowNull] TChord chord) => (
            System.HashCode.Combine(
                _classEqualityComparer.GetHashCode(chord.Root),
                _shapeEqualityComparer.GetHashCode(chord.Shape)
            )
        );
    }
}

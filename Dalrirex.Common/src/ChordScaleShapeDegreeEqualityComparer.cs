/*
 * Decides whether two chord scale shape degrees are equal by checking the interval through an
 * injected equality comparer, plus the function, the optional flag and the possible-bass flag.
 * GetHashCode hashes the same four parts, so equal degrees hash alike.
 */
using System;
using Dalrirex.Infra;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace Dalrirex.Common
{
    public class ChordScaleShapeDegreeEqualityComparer<TIntv> : IEqualityComparer<IChordScaleShapeDegree<TIntv>>
    {
        private IEqualityComparer<TIntv> _intervalEqualityComparer { get; }

        public ChordScaleShapeDegreeEqualityComparer(IEqualityComparer<TIntv> intervalComparer)
        {
            _intervalEqualityComparer = intervalComparer;
        }

        public bool Equals(
            IChordScaleShapeDegree<TIntv> x,
            IChordScaleShapeDegree<TIntv> y
        )
        {
            var xIsNull = x == null;
            var yIsNull = y == null;

            // Two nulls are equal and a single null is unequal, so the field checks run only when
            // both degrees exist.
            if (xIsNull && yIsNull) { return true; }
            else if (!xIsNull && !yIsNull)
            {
                return (
                    _intervalEqualityComparer.Equals(x.Interval, y.Interval) &&
                    x.Function.Equals(y.Function) &&
                    x.IsOptional.Equals(y.IsOptional) &&
                    x.IsPossibleBass.Equals(y.IsPossibleBass)
                );
            }
            else { return false; }
        }

        /// <summary>
        /// The interval is hashed by the same comparer that Equals uses. A null obj would fail as
        /// soon as obj.Interval is read.
        /// </summary>
        public int GetHashCode([DisallowNull] IChordScaleShapeDegree<TIntv> obj) => (
            System.HashCode.Combine(
                _intervalEqualityComparer.GetHashCode(obj.Interval),
                obj.Function,
                obj.IsOptional,
                obj.IsPossibleBass
            )
        );
    }
}

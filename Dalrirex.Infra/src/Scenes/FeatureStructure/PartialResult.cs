/*
 * Wraps the contradictions reported by a graph comparison and derives success flags from them.
 * IsSuccess needs an empty list, while IsPartialSuccess accepts leaf mismatches and fails only on
 * structural ones. Two results are equal when their contradictions match element by element in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class PartialResult<TLabel, TValue>
        where TLabel : IEquatable<TLabel>
        where TValue : IEquatable<TValue>
    {
        public Contradiction<TLabel, TValue>[] Contradictions { get; }

        public bool IsSuccess => Contradictions.Length == 0;
        /// <summary>
        /// True when every contradiction is non-fatal, including when there are none.
        /// </summary>
        public bool IsPartialSuccess => Contradictions.All(c => !c.IsFatal);


        public PartialResult(Contradiction<TLabel, TValue>[] contradictions = null)
        {
            // A null argument becomes an empty array, so Contradictions is never null and both
            // flags read true.
            Contradictions = contradictions ?? Array.Empty<Contradiction<TLabel, TValue>>();
        }

        public override bool Equals(object obj)
        {
            // Order matters: the same contradictions in another order are not equal.
            return obj is PartialResult<TLabel, TValue> res &&
                   IsSuccess == res.IsSuccess &&
                   Contradictions.SequenceEqual(res.Contradictions);
        }

        public override int GetHashCode()
        {
            int hashCode = 1367247091;
            hashCode = hashCode * -1521134295 + IsSuccess.GetHashCode();
            // Each contradiction is hashed in order, so equal results share a hash code.
            foreach (var contradiction in Contradictions)
                hashCode = hashCode * -1521134295 + contradiction.GetHashCode();
            return hashCode;
        }
    }
}

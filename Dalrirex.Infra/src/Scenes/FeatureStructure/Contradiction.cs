/*
 * Describes one disagreement between two graphs: the label path where it occurs, the two values
 * when both sides are leaves, and IsFatal for structural mismatches, where the values are left
 * default. Two contradictions are equal when all four members match, and the path is compared
 * label by label.
 */
using System;
using System.Collections.Generic;

namespace Scenes.FeatureStructure
{
    public class Contradiction<TLabel, TValue>
        where TLabel : IEquatable<TLabel>
        where TValue : IEquatable<TValue>
    {
        public EdgePath<TLabel> Path { get; }
        public TValue Fst { get; }
        public TValue Snd { get; }

        public bool IsFatal { get; }

        public Contradiction(EdgePath<TLabel> path, TValue fst, TValue snd, bool isFatal)
        {
            Path = path;
            Fst = fst;
            Snd = snd;
            IsFatal = isFatal;
        }

        public override bool Equals(object obj)
        {
            // Relies on Path being non-null; Fst and Snd may hold default
            // reference-type values.
            return obj is Contradiction<TLabel, TValue> c &&
                Path.Equals(c.Path) &&
                EqualityComparer<TValue>.Default.Equals(Fst, c.Fst) &&
                EqualityComparer<TValue>.Default.Equals(Snd, c.Snd) &&
                IsFatal == c.IsFatal;
        }

        /// <summary>
        /// EdgePath hashes its labels in order, so contradictions that are Equal also share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(Path, Fst, Snd, IsFatal);
        }
    }
}

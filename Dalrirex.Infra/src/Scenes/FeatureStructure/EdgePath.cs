/*
 * Holds the sequence of edge labels leading from a root down to a node. The IEnumerable
 * constructor copies the labels into a new array, while the array constructor keeps the caller's
 * own array. Paths are equal only when they have the same labels in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class EdgePath<TLabel> where TLabel : IEquatable<TLabel>
    {
        public TLabel[] ArcLabels { get; }

        public EdgePath(TLabel[] arcLabels)
        {
            ArcLabels = arcLabels;
        }
        public EdgePath(IEnumerable<TLabel> arcLabels)
        {
            ArcLabels = arcLabels.ToArray();
        }

        public override bool Equals(object obj)
        {
            return obj is EdgePath<TLabel> path &&
                   ArcLabels.SequenceEqual(path.ArcLabels);
        }

        public override int GetHashCode()
        {
            // Each label is hashed in order, so equal paths share a hash code.
            return new PathEqualityComparer<TLabel>().GetHashCode(ArcLabels);
        }
    }
}

/*
 * A composite node that maps each label to its outgoing edge, so labels are unique within one
 * parent. A null dictionary argument is replaced by an empty one. Equality is structural and
 * compares the node's edges, not its identity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Scenes.FeatureStructure
{
    /// <summary>
    /// GetHashCode is not overridden here, so the debugger shows the object's default hash.
    /// </summary>
    [DebuggerDisplay("Node<{GetHashCode()}>")]
    public class ParentNode<TLabel, TValue> : INode<TLabel, TValue>
        where TLabel : IEquatable<TLabel>
        where TValue : IEquatable<TValue>
    {
        public IDictionary<TLabel, Edge<TLabel, TValue>> EdgeDictionary { get; set; }

        public ParentNode(IDictionary<TLabel, Edge<TLabel, TValue>> edgeDict = null)
        {
            this.EdgeDictionary = edgeDict ?? new Dictionary<TLabel, Edge<TLabel, TValue>>();
        }

        public bool TryGetEdge(TLabel label, out Edge<TLabel, TValue> edge)
        {
            return EdgeDictionary.TryGetValue(label, out edge);
        }

        public bool Equals(INode<TLabel, TValue> other)
        {
            if (other is not ParentNode<TLabel, TValue> node)
            {
                return false;
            }

            // Equal counts plus every key of this node being found in the other make the key sets
            // identical. For example, {a, b} against {a, c} fails at b. Each edge pair is then
            // compared with Edge.Equals.
            return EdgeDictionary.Count() == node.EdgeDictionary.Count() &&
                   EdgeDictionary.All(kv => node.EdgeDictionary.TryGetValue(kv.Key, out var e) && kv.Value.Equals(e));
        }
    }
}

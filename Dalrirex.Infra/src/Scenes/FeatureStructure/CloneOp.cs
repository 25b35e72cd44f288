/*
 * Makes a deep copy of a node graph with exactly one clone per distinct node object, so a node
 * reached along several edges is still shared in the copy. Clone() starts a fresh map keyed by
 * reference and then recurses from the root. A ParentNode is rebuilt with new Edge objects that
 * point at the cloned targets. A LeafNode becomes a new LeafNode holding the same Value.
 */
using Scenes.FeatureStructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class CloneOp<TLbl, TVal> where TLbl : IEquatable<TLbl> where TVal : IEquatable<TVal>
    {
        INode<TLbl, TVal> _node;

        Dictionary<INode<TLbl, TVal>, INode<TLbl, TVal>> _node2clone;

        public CloneOp(INode<TLbl, TVal> node)
        {
            _node = node;
        }


        public INode<TLbl, TVal> Clone()
        {
            // The map compares keys by reference, so two separate leaves with equal Values still
            // get separate clones.
            _node2clone = new(ReferenceEqualityComparer.Instance);
            return Clone(_node);
        }


        private INode<TLbl, TVal> Clone(INode<TLbl, TVal> iNode)
        {
            if (!_node2clone.TryGetValue(iNode, out var clone))
            {
                switch (iNode)
                {
                    case ParentNode<TLbl, TVal> parent:
                        clone = CloneNode(parent);
                        break;
                    case LeafNode<TLbl, TVal> leaf:
                        clone = new LeafNode<TLbl, TVal>(leaf.Value);
                        break;
                }
                    
                _node2clone[iNode] = clone;
            }

            return clone;
        }

        private INode<TLbl, TVal> CloneNode(ParentNode<TLbl, TVal> node)
        {
            return new ParentNode<TLbl, TVal>(
                node.EdgeDictionary.ToDictionary(kv => kv.Key, kv => new Edge<TLbl, TVal>(kv.Key, Clone(kv.Value.Value))
                )
            );
        }

    }
}

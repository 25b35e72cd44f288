/*
 * Checks whether everything in the first graph is also present in the second and collects
 * Contradictions. Run flattens each graph into a map from every label path to the node it reaches,
 * then walks the first map. Every path must exist in the second graph, leaves must hold equal
 * values, and parents must meet parents. A first-graph node reached by several paths must land on
 * the same second-graph node each time, so sharing in the first graph must be repeated in the
 * second. The walk stops at the first fatal contradiction, while leaf-value mismatches are
 * recorded and the walk goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class SubsumptionOp<TLabel, TValue> where TLabel: IEquatable<TLabel> where TValue: IEquatable<TValue>
    {
        INode<TLabel, TValue> _fst { get; }
        INode<TLabel, TValue> _snd { get; }

        public SubsumptionOp(INode<TLabel, TValue> fst, INode<TLabel, TValue> snd)
        {
            _fst = fst;
            _snd = snd;
        }

        public PartialResult<TLabel, TValue> Run()
        {
            // Path arrays are keyed with PathEqualityComparer, so a new array with the same labels
            // finds the entry even though it is a different object.
            Dictionary<TLabel[], INode<TLabel, TValue>> adj_gb = GetAdjacency(_fst);
            Dictionary<TLabel[], INode<TLabel, TValue>> adj_gd = GetAdjacency(_snd);

            // Maps each first-graph node, by reference, to the second-graph node it was first
            // paired with.
            var copies = new Dictionary<INode<TLabel, TValue>, INode<TLabel, TValue>>(ReferenceEqualityComparer.Instance);

            var contradictions = new List<Contradiction<TLabel, TValue>>();

            // Any break below ends the loop, so only contradictions found up to and including the
            // first fatal one are returned.
            foreach (var (path, node_gb) in adj_gb)
            {
                if (adj_gd.TryGetValue(path, out var node_gd))
                {
                    // Unify

                    if (copies.TryGetValue(node_gb, out var node_gcont))
                    {
                        // The != operator on the interface type compares references. node_gb was
                        // reached earlier by another path and paired with a different node. For
                        // example, if paths [a] and [b] reach one node in the first graph but two
                        // separate nodes in the second, the second path fails here.
                        if (node_gcont != node_gd)
                        {
                            contradictions.Add(new(new(path), default, default, true));
                            break;
                        }
                    }
                    else
                    {
                        if (node_gb is not ParentNode<TLabel, TValue> && node_gd is not ParentNode<TLabel, TValue>)
                        {
                            // check for atom eq

                            if (!node_gb.Equals(node_gd))
                            {
                                var l_gb = node_gb as LeafNode<TLabel, TValue>;
                                var l_gd = node_gd as LeafNode<TLabel, TValue>;

                                contradictions.Add(new(new(path), l_gb.Value, l_gd.Value, false));
                            }
                        }
                        else
                        if (node_gb is not ParentNode<TLabel, TValue> || node_gd is not ParentNode<TLabel, TValue>)
                        {
                            // cannot unify composite with atom
                            contradictions.Add(new(new(path), default, default, true));

                            break;
                        }

                        // This line is reached for matching parents and for leaves alike,
                        // including leaves whose values differed, so any later path to node_gb is
                        // checked against this partner.
                        copies[node_gb] = node_gd;
                    }
                }
                else
                {
                    // The path does not exist in the second graph. Fst carries the value when the
                    // missing node is a leaf; for a parent it stays default.
                    var l_gb = node_gb as LeafNode<TLabel, TValue>;

                    contradictions.Add(new(new(path), l_gb != null ? l_gb.Value : default, default, true));

                    break;
                }
            }

            return new(contradictions.ToArray());
        }


        Dictionary<TLabel[], INode<TLabel, TValue>> GetAdjacency(INode<TLabel, TValue> node)
        {
            var adj = new Dictionary<TLabel[], INode<TLabel, TValue>>(new PathEqualityComparer<TLabel>());

            var path = new Stack<TLabel>();

            GetAdjacency(node, adj, path);

            return adj;
        }

        /// <summary>
        /// Depth-first walk that adds one entry per edge, holding the full path from the root. For
        /// example, root -a-&gt; x -b-&gt; y yields [a] and [a, b]. A node reachable by two paths
        /// appears once under each path. Leaves have no edges, so they end the recursion.
        /// </summary>
        void GetAdjacency(INode<TLabel, TValue> iNode, Dictionary<TLabel[], INode<TLabel, TValue>> adj, Stack<TLabel> path)
        {
            if (iNode is not ParentNode<TLabel, TValue> node)
            {
                return;
            }

            foreach (var edge in node.EdgeDictionary.Values )
            {
                path.Push(edge.Label);

                // A fresh array is stored for each entry because the stack keeps changing as the
                // walk continues.
                var pathCp = path.Reverse().ToArray();

                adj[pathCp] = edge.Value;

                GetAdjacency(edge.Value, adj, path);

                path.Pop();
            }
        }
    }


    /// <summary>
    /// Compares label arrays by length and then element by element with Equals. The hash starts at
    /// 17 and folds each label in as hash * 29 + h, so label order matters. Labels hashing to 1 and
    /// 2 give (17*29+1)*29+2 = 14328, while 2 and 1 give 14356. In the default unchecked context,
    /// overflow wraps around.
    /// </summary>
    class PathEqualityComparer<TLabel> : IEqualityComparer<TLabel[]>
    {
        public bool Equals(TLabel[] x, TLabel[] y)
        {
            if (x.Length != y.Length)
            {
                return false;
            }
            
            for (int i = 0; i < x.Length; i++)
            {
                if (!x[i].Equals(y[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public int GetHashCode(TLabel[] obj)
        {
            int hash = 17;

            for (int i = 0; i < obj.Length; i++)
            {
                hash = hash * 29 + obj[i].GetHashCode();
            }

            return hash;
        }
    }
}

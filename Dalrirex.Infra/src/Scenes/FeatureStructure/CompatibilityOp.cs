/*
 * Walks two node graphs in parallel and reports each place where they disagree as a Contradiction
 * that carries the label path from the roots. Only labels present in both parents are followed; a
 * label that is on one side only is never compared. Run resets the path stack and the visited map,
 * so each call is independent. CheckNodes is lazy: it pushes a label before descending and pops it
 * afterwards, and the ToArray in Run drives the whole walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class CompatibilityOp<TLbl, TVal> where TLbl : IEquatable<TLbl> where TVal : IEquatable<TVal>
    {
        INode<TLbl, TVal> _fst { get; }

        INode<TLbl, TVal> _snd { get; }

        Stack<TLbl> _path;
        /// <summary>
        /// Maps each fst node, by reference, to the set of snd nodes it has already been compared
        /// with.
        /// </summary>
        Dictionary<INode<TLbl, TVal>, HashSet<INode<TLbl, TVal>>> _visited;

        public CompatibilityOp(INode<TLbl, TVal> fst, INode<TLbl, TVal> snd)
        {
            _fst = fst;
            _snd = snd;
        }

        public PartialResult<TLbl, TVal> Run()
        {
            _path = new();
            _visited = new(ReferenceEqualityComparer.Instance);

            return new PartialResult<TLbl, TVal>(
                    CheckNodes(_fst, _snd).ToArray()
                );
        }

        IEnumerable<Contradiction<TLbl, TVal>> CheckNodes(INode<TLbl, TVal> fst, INode<TLbl, TVal> snd)
        {
            // The pair is tracked by reference, so a node shared in fst is compared again against
            // each different snd node.
            if (_visited.TryGetValue(fst, out var partners) && partners.Contains(snd))
            {
                yield break;
            }

            if (fst is ParentNode<TLbl, TVal> f_ && snd is ParentNode<TLbl, TVal> s_)
            {
                foreach (var edge in f_.EdgeDictionary.Values)
                {
                    if (s_.TryGetEdge(edge.Label, out var snd_edge))
                    {
                        // The label stays on the stack while the nested enumeration yields, so
                        // every contradiction below this edge carries the label in its path.
                        _path.Push(edge.Label);

                        foreach (var contradiction in CheckNodes(edge.Value, snd_edge.Value))
                        {
                            yield return contradiction;
                        }

                        _path.Pop();
                    }
                }
            }
            else
            if (fst is ParentNode<TLbl, TVal> || snd is ParentNode<TLbl, TVal>)
            {
                // One side is a parent and the other is not, so the contradiction is fatal and
                // both values stay default. A Stack enumerates from the top, so Reverse restores
                // root-first order: pushing a and then b gives the path [a, b].
                yield return new(new(_path.Reverse()), default, default, true);
            }
            else
            if (!fst.Equals(snd))
            {
                var n_fst = fst as LeafNode<TLbl, TVal>;
                var n_snd = snd as LeafNode<TLbl, TVal>;

                yield return new(new(_path.Reverse()), n_fst.Value, n_snd.Value, false);
            }

            // The pair is recorded only after its children have been checked.
            if (!_visited.TryGetValue(fst, out partners))
                _visited[fst] = partners = new(ReferenceEqualityComparer.Instance);
            partners.Add(snd);
        }
    }
}

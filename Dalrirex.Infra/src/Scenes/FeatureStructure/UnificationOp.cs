/*
 * Merges two node graphs into one that carries the arcs of both. It returns null when a parent
 * meets a leaf or when the IValueUnifier rejects two leaf values. Unify clones both inputs, then
 * Unify2 builds fresh parents and records in _copies which input parents each merged node stands
 * for. When an input parent turns up again, Unify2 hands off to Unify1. Unify1 and
 * DestructiveUnify work differently: they write into their second argument, reassigning the arcs
 * they unify and adding the arcs that are missing from the first argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scenes.FeatureStructure
{
    public class UnificationOp<TLabel, TValue> where TLabel : IEquatable<TLabel> where TValue : IEquatable<TValue>
    {
        IValueUnifier<TValue> _valueUnifier;

        /// <summary>
        /// Maps input parents, by reference, to the merged node built for them. Only Unify creates
        /// a new map.
        /// </summary>
        Dictionary<INode<TLabel, TValue>, INode<TLabel, TValue>> _copies;

        public UnificationOp(IValueUnifier<TValue> valueUnifier)
        {
            _valueUnifier = valueUnifier;
        }


        public INode<TLabel, TValue> Unify(INode<TLabel, TValue> n1, INode<TLabel, TValue> n2)
        {
            // The map shares across the whole call: both inputs map to one merged node, so shared
            // structure stays shared. Unify2 runs on copies, since it may write into shared nodes.
            _copies = new();

            return Unify2(new CloneOp<TLabel, TValue>(n1).Clone(), new CloneOp<TLabel, TValue>(n2).Clone());
        }

        public bool DestructiveUnify(INode<TLabel, TValue> n1, INode<TLabel, TValue> n2)
        {
            // The result lands in n2 itself. On failure, n2 may already hold some reassigned arcs,
            // because arcs are updated one by one as the recursion goes.
            return Unify1(n1, n2) != null;
        }

        public bool TryUnifyAtom(INode<TLabel, TValue> n1, INode<TLabel, TValue> n2, out INode<TLabel, TValue> unification)
        {
            unification = null;

            // Only two leaves can unify as atoms. Every other pairing returns false and leaves
            // parents to the caller.
            if (n1 is LeafNode<TLabel, TValue> leaf1)
            {
                if (n2 is LeafNode<TLabel, TValue> leaf2)
                {
                    // Unify leaf values
                    if (_valueUnifier.TryUnify(leaf1.Value, leaf2.Value, out var unifiedValue))
                    {
                        // The result is always a new leaf, even when the unified value equals one
                        // of the inputs.
                        unification = new LeafNode<TLabel, TValue>(unifiedValue);
                        return true;
                    }
                }
            }

            return false;
        }


        // Creates a new node; a node shared in n1 or n2 may be extended in place, so Unify passes
        // copies
        public INode<TLabel, TValue> Unify2(INode<TLabel, TValue> n1, INode<TLabel, TValue> n2)
        {
            if (TryUnifyAtom(n1, n2, out var unifAtom))
            {
                return unifAtom;
            }

            var p1 = n1 as ParentNode<TLabel, TValue>;
            var p2 = n2 as ParentNode<TLabel, TValue>;

            // This returns null for a leaf meeting a parent, and for two leaves whose values did
            // not unify.
            if (p1 == null || p2 == null)
            {
                return null;
            }

            var fst = _copies.TryGetValue(p1, out var fstCopy);
            var snd = _copies.TryGetValue(p2, out var sndCopy);

            if (!fst && !snd)
            {
                var node = new ParentNode<TLabel, TValue>();

                // Both inputs are registered before recursing, so reaching p1 or p2 again anywhere
                // below finds this merged node.
                _copies[p1] = node;
                _copies[p2] = node;

                var d1 = ComplementArcs(p1, p2);
                var d2 = ComplementArcs(p2, p1);

                // The tuples come back as (p2 arc, p1 arc). The labels match, so either arc's
                // label works as the key.
                foreach (var (arc1, arc2) in IntersectArcs(p2, p1))
                {
                    INode<TLabel, TValue> value = Unify2(arc1.Value, arc2.Value);

                    if (value == null)
                    {
                        // A failed child abandons the whole merge, and the partly built node stays
                        // in _copies.
                        return null;
                    }
                    else
                    {
                        node.EdgeDictionary[arc1.Label] = new(arc1.Label, value);
                    }
                }

                foreach (var arc in d1.Concat(d2))
                {
                    // Arcs that exist on one side only are not recursed into. Their target is
                    // swapped for its merged node if _copies already has one, and is otherwise
                    // kept as it is.
                    var value = _copies.TryGetValue(arc.Value, out var copy) ? copy : arc.Value;

                    node.EdgeDictionary[arc.Label] = new(arc.Label, value);
                }

                return node;
            }
            else if (fst && snd)
            {
                // Both parents were already merged, so one merged node is unified into the other,
                // and sndCopy is the one extended.
                return Unify1(fstCopy, sndCopy);
            }
            else if (snd)
            {
                // Only p2 was merged, so its merged node is extended with p1's arcs.
                return Unify1(p1, sndCopy);
            }
            else
            {
                // Only p1 was merged, so its merged node is extended with p2's arcs.
                return Unify1(p2, fstCopy);
            }
        }

        // Extends n2 while preserving n1
        // Returns null if not consistent
        public INode<TLabel, TValue> Unify1(INode<TLabel, TValue> n1, INode<TLabel, TValue> n2)
        {
            if (TryUnifyAtom(n1, n2, out var unifAtom))
            {
                return unifAtom;
            }

            var p1 = n1 as ParentNode<TLabel, TValue>;
            var p2 = n2 as ParentNode<TLabel, TValue>;

            if (p1 == null || p2 == null)
            {
                return null;
            }

            // Equal parents need no change. p1 is returned here, so the result can be the first
            // argument rather than n2.
            if (p1.Equals(p2))
            {
                return p1;
            }

            var d1 = ComplementArcs(p1, p2);

            foreach (var (arc1, arc2) in IntersectArcs(p1, p2))
            {
                var value = Unify1(arc1.Value, arc2.Value);

                if (value == null)
                {
                    return null;
                }
                else
                {
                    // Only the edge object's target changes. The dictionary keeps the same keys,
                    // so the lazy IntersectArcs loop can continue.
                    arc2.Value = value;
                }
            }

            foreach (var arc in d1)
            {
                // A new arc pointing at n1's child is attached to p2, so n1's child becomes shared
                // rather than copied.
                p2.EdgeDictionary[arc.Label] = new(arc.Label, arc.Value);
            }

            return p2;
        }

        /// <summary>
        /// Returns a new list, in d1's order, so callers can add arcs to d2 while iterating the
        /// result. For example, d1 {a, b} against d2 {b, c} yields the a arc.
        /// </summary>
        List<Edge<TLabel, TValue>> ComplementArcs(ParentNode<TLabel, TValue> d1, ParentNode<TLabel, TValue> d2)
        {
            // Arcs in d1 but not in d2
            var labels  = d2.EdgeDictionary.Values.Select(a => a.Label).ToList();

            return d1.EdgeDictionary.Values.Where(a => !labels.Contains(a.Label)).ToList();
        }

        /// <summary>
        /// Lazily pairs each d1 arc with the d2 arc that has the same label, in d1's order, as (d1
        /// arc, d2 arc). Because it is lazy, neither dictionary may gain or lose keys while a
        /// caller is looping over the result.
        /// </summary>
        IEnumerable<Tuple<Edge<TLabel, TValue>, Edge<TLabel, TValue>>> IntersectArcs(
            ParentNode<TLabel, TValue> d1, ParentNode<TLabel, TValue> d2
        )
        {
            foreach (var arc1 in d1.EdgeDictionary.Values)
            {
                var value = d2.EdgeDictionary.Values.FirstOrDefault(a => a.Label.Equals(arc1.Label));

                if (value is not null)
                {
                    yield return Tuple.Create(arc1, value);
                }
            }
        }
    }
}

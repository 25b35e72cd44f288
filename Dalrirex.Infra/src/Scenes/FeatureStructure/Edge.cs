/*
 * Links a label to a target node. Value is settable so that unification can point an existing edge
 * at a new child in place. Two edges are Equal when their labels are equal and their targets
 * compare Equal.
 */
using System;

namespace Scenes.FeatureStructure
{
    public class Edge<TLbl, TVal> : IEquatable<Edge<TLbl, TVal>>
        where TLbl : IEquatable<TLbl>
        where TVal : IEquatable<TVal>
    {
        public TLbl Label { get; }
        public INode<TLbl, TVal> Value { get; set; } = null;

        public Edge(TLbl label, INode<TLbl, TVal> value)
        {
            Label = label;
            Value = value;
        }

        public bool Equals(Edge<TLbl, TVal> other)
        {
            return
                other.Label.Equals(Label) &&
                other.Value.Equals(Value);
        }

        public override bool Equals(object obj)
        {
            return obj is Edge<TLbl, TVal> o && Equals(o);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Label, Value);
        }
    }
}

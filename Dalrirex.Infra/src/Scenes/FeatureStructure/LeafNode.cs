/*
 * An atom in the graph that holds one value. Equals against an INode is true only for another
 * LeafNode with an equal Value. A null or non-leaf argument yields false through the "is true"
 * test.
 */
using System;

namespace Scenes.FeatureStructure
{
    public class LeafNode<TLbl, TVal> : INode<TLbl, TVal> where TLbl : IEquatable<TLbl> where TVal : IEquatable<TVal>
    {
        public TVal Value { get; }

        public LeafNode(TVal value)
        {
            Value = value;
        }

        public bool Equals(INode<TLbl, TVal> other)
        {
            return (other as LeafNode<TLbl, TVal>)?.Value.Equals(Value) is true;
        }

        public override bool Equals(object obj)
        {
            return obj is LeafNode<TLbl, TVal> n && Equals(n);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Value);
        }
    }
}

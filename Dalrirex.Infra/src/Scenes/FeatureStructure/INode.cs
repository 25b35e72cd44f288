using System;

namespace Scenes.FeatureStructure
{
    /// <summary>
    /// A node of a feature structure: a ParentNode with labelled edges or a LeafNode with a value.
    /// </summary>
    public interface INode<TLbl, TVal> : IEquatable<INode<TLbl, TVal>>
        where TLbl : IEquatable<TLbl>
        where TVal : IEquatable<TVal>
    {
    }
}

using System;
namespace Dalrirex.Common
{
    // A "Interval Group" is mathemetical term "Group" with a twist. It has an
    // additional method Transpore. The twist is just an syntactic-sugar but adds
    // semantics. These singature are applied to differenciate the target to which the
    // operators are exerting on.
    public interface IIntervalGroup<TIntv> 
        : IIntervalGSpace<TIntv, TIntv>, 
          ITransposable<TIntv, TIntv>,
          System.IComparable<TIntv>, System.IEquatable<TIntv>,
          IHasIdentityElement
        where TIntv : IIntervalGroup<TIntv>
    {
        /// <summary>
        /// Group operation. Adding the unison should return the same interval.
        /// </summary>
        TIntv Add(TIntv other);

        /// <summary>
        /// Inverse element, so that a.Add(a.Reverse()) gives the identity.
        /// </summary>
        TIntv Reverse();
    }
}

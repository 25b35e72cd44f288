using System;
namespace Dalrirex.Common
{
    // A "Group Space" is mathematical term for a set that can be subject to a
    // mathematical "group". A "group" inside a set, given the set is the music
    // theoretical concept of "pitch space", deals with operations concerning pitch
    // spaces by the means of mathematical "Group".
    public interface IIntervalGSpace<TPtch, TIntv>
        : ITransposable<TIntv, TPtch>, System.IComparable<TPtch>, System.IEquatable<TPtch>
        where TPtch : IIntervalGSpace<TPtch, TIntv>
        where TIntv : IIntervalGroup<TIntv>
    {
        /// <summary>
        /// Identity interval, which leaves a pitch unchanged when it is transposed by it.
        /// </summary>
        TIntv GetUnison();

        /// <summary>
        /// GetIntervalTo and GetIntervalFrom read in opposite directions. For each pair of pitches
        /// the two should be inverses of each other.
        /// </summary>
        TIntv GetIntervalTo(TPtch other);
        TIntv GetIntervalFrom(TPtch other);
    }
}

/*
 * Declares a rooted chord scale with a root pitch class, a shape, all of its degrees, and subsets
 * of those degrees named by scale function.
 */
using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents a scale, or more precisely, ChordScale.
    /// </summary>
    public interface IChordScale<TIntv, TPtchCls, TSclShp> : IGetRoot<TPtchCls>
    { 
        TSclShp Shape { get; }

        /// <summary>
        /// This is a try-style lookup: success is the return value and the degree comes back
        /// through the out parameter. The key is typed TPtchCls even though it is named interval.
        /// </summary>
        bool TryGetDegree(
            TPtchCls interval,
            out IChordScaleDegree<TIntv, TPtchCls> degree
        );

        IEnumerable<IChordScaleDegree<TIntv, TPtchCls>> Degrees { get; }

        IEnumerable<IChordScaleDegree<TIntv, TPtchCls>> HarmonicTones { get; }

        IEnumerable<IChordScaleDegree<TIntv, TPtchCls>> ChordTones { get; }

        IEnumerable<IChordScaleDegree<TIntv, TPtchCls>> HarmonicTensions { get; }

        IEnumerable<IChordScaleDegree<TIntv, TPtchCls>> MelodicTensions { get; }
    }
}

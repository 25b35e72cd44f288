using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents the relation between relation between a bass and its
    /// other pitches.
    /// </summary>
    /// <typeparam name="TIntv">
    /// The type of the intervals inside of this chord.
    /// </typeparam>
    public interface IChordShape<TIntv>
    {
        /// <summary>
        /// Get a collection of the intervals, placed in alphabetical order from the
        /// bass.
        /// </summary>
        IReadOnlyList<TIntv> Intervals { get; }
        /// <summary>
        /// Get the interval from the bass that should be treated as the soprano.
        /// 
        /// This needs to be explicitly implemented due to Chords with or without the
        /// seventh being treated differently on soprano. Chords with seventh would
        /// calculate the interval according to the chord B quality dimin or halfdimin,
        /// as that determines whether it should be major or minor, whereas those
        /// without would be calculated according to the chord A quality, considering
        /// whether it should be minor or major.
        /// </summary>
        TIntv SopranoInterval { get; }
    }
}

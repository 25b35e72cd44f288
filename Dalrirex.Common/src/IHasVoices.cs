using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A arrangement of pitches that has voices.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IHasVoices<T>
    {
        /// <summary>
        /// List of all voices in a particular vertical arrangement in alphabetical
        /// order.
        /// </summary>
        IReadOnlyList<T> Voices { get; }

        /// <summary>
        /// Get a pair of a voice and the number of occurance of that voice.
        /// </summary>
        IEnumerable<(T Voice, int Count)> GetVoiceCounts();
    }
}

using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents a chord:.
    /// </summary>
    /// <typeparam name="TPtch">
    /// The type of the pitches equal/inside of this chord.
    /// </typeparam>
    public interface IChord<TPtch>
    {
        /// <summary>
        /// Get a collection of the pitches, placed in alphabetical order from the
        /// bass.
        /// </summary>
        IReadOnlyList<TPtch> Tones { get; }

        /// <summary>
        /// Lowest pitch. The Tones comment places it first in order.
        /// </summary>
        TPtch Bass { get; }

        /// <summary>
        /// Upper voice. It is not described in terms of Tones.
        /// </summary>
        TPtch Soprano { get; }
    }
}

using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents a grouped sets of tones that sound simultaneously.
    /// </summary>
    /// <typeparam name="TPtch">
    /// The type of the pitches equal/inside of this chord.
    /// </typeparam>
    public interface IKeyboardChord<TPtch> : IChord<TPtch>
    {
        /// <summary>
        /// Get a collection of the pitches on left hand of soprano, in the
        /// alphabetical order.
        /// </summary>
        IReadOnlyList<TPtch> LeftHand { get; }

        /// <summary>
        /// Get a collection of the pitches on right hand of soprano, in the
        /// alphabetical order.
        /// </summary>
        IReadOnlyList<TPtch> RightHand { get; }
    }
}

using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents a chord *independent* of its the shape.
    /// </summary>
    /// <typeparam name="TPtchCls"></typeparam>
    public interface IChordClass<TPtchCls>
    {
        /// <summary>
        /// Get a collection of the pitches, placed in alphabetical order from the
        /// bass.
        /// </summary>
        IReadOnlyCollection<TPtchCls> ToneClasses { get; }

        /// <summary>
        /// Checks membership of a pitch class in this chord class.
        /// </summary>
        bool Contains(TPtchCls pitchClass);
    }
}

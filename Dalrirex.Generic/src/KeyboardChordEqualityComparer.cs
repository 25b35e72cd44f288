using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    /// <summary>
    /// Singleton instance comparer class. Two chords are equal if 
    /// their tones are equal in the position and in the order they present in the chords.
    /// </summary>
    public class KeyboardChordEqualityComparer : KeyboardChordEqualityComparerBase<IKeyboardChord, IPitch>
    {
        /// <summary>
        /// Shared stateless instance; the class holds no fields, so one instance serves every
        /// comparison.
        /// </summary>
        public static readonly KeyboardChordEqualityComparer Instance = new KeyboardChordEqualityComparer();

        /// <summary>
        /// Tones are matched with the pitch comparer, so chords count as equal only when each
        /// position holds an equal pitch.
        /// </summary>
        protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
    }
}

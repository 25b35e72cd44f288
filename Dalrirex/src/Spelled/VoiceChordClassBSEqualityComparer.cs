/*
 * Supplies the spelled pitch-class equality comparer to the shared equality base, which decides
 * when two IVoiceChordClassBS chords are equal.
 */
using Dalrirex.Enharmonic;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    public class VoiceChordClassBSEqualityComparer<TEdo>
        : VoiceChordClassBSEqualityComparerBase<
            IVoiceChordClassBS<TEdo>,
            IPitchClass<TEdo>
          >
        where TEdo : Core.IEdo<TEdo>
    {
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        public VoiceChordClassBSEqualityComparer() { }
        /// <summary>
        /// This shared instance is used by the Spelled interfaces' Equals implementations.
        /// </summary>
        public static readonly VoiceChordClassBSEqualityComparer<TEdo> Instance = new();
    }
}

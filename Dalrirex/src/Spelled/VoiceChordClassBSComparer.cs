/*
 * Supplies the spelled pitch-class comparer to the shared comparer base, which then orders
 * IVoiceChordClassBS chords.
 */
using Dalrirex.Enharmonic;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    public class VoiceChordClassBSComparer<TEdo>
        : VoiceChordClassBSComparerBase<
            IVoiceChordClassBS<TEdo>,
            IPitchClass<TEdo>
          >
        where TEdo : Core.IEdo<TEdo>
    {
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
        public VoiceChordClassBSComparer() { }
        /// <summary>
        /// This shared instance is what the Spelled chord interfaces use.
        /// </summary>
        public static readonly VoiceChordClassBSComparer<TEdo> Instance = new();
    }
}

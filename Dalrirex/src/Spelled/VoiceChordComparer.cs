/*
 * Orders spelled voice chords, using the shared comparer base with the spelled pitch ordering
 * applied voice by voice.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
public class VoiceChordComparer<TEdo>
    : VoiceChordComparerBase<IVoiceChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordComparer<TEdo> Instance = new VoiceChordComparer<TEdo>();
    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
}

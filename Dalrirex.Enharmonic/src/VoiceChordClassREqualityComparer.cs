/*
 * Matches rooted chords of pitch classes using the base equality logic, with pitch classes matched
 * by PitchClassEqualityComparer.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassREqualityComparer<TEdo> : VoiceChordClassREqualityComparerBase<IVoiceChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The singleton used by IVoiceChordClassR.Equals.
    /// </summary>
    public static readonly VoiceChordClassREqualityComparer<TEdo> Instance = new VoiceChordClassREqualityComparer<TEdo>();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
}

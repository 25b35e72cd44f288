/*
 * Matches bassed rooted chords of pitch classes using the base equality logic, with pitch classes
 * matched by PitchClassEqualityComparer.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassRBEqualityComparer<TEdo> : VoiceChordClassRBEqualityComparerBase<IVoiceChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Typed as IEqualityComparer, so callers reach only its interface members;
    /// IVoiceChordClassRB.Equals uses it.
    /// </summary>
    public static readonly IEqualityComparer<IVoiceChordClassRB<TEdo>> Instance = new VoiceChordClassRBEqualityComparer<TEdo>();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
}

/*
 * Orders bassed rooted chords of pitch classes using the base comparer's logic, with pitch classes
 * compared by PitchClassComparer.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassRBComparer<TEdo> : VoiceChordClassRBComparerBase<IVoiceChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The singleton used by IVoiceChordClassRB.CompareTo.
    /// </summary>
    public static readonly VoiceChordClassRBComparer<TEdo> Instance = new VoiceChordClassRBComparer<TEdo>();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

/*
 * Orders rooted chords of pitch classes using the base comparer's logic, with pitch classes
 * compared by PitchClassComparer.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassRComparer<TEdo> : VoiceChordClassRComparerBase<IVoiceChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The singleton used by IVoiceChordClassR.CompareTo.
    /// </summary>
    public static readonly VoiceChordClassRComparer<TEdo> Instance = new VoiceChordClassRComparer<TEdo>();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

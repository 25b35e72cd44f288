/*
 * Orders spelled chord classes that have a root and a bass by giving the shared comparer base the
 * spelled pitch-class ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public class VoiceChordClassRBComparer<TEdo> :
    VoiceChordClassRBComparerBase<IVoiceChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassRBComparer<TEdo> Instance = new();
    /// <summary>
    /// The base compares pitch classes with this ordering.
    /// </summary>
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

/*
 * Decides equality for spelled chord classes with a root and a bass by plugging the spelled
 * pitch-class equality into the generic base.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public class VoiceChordClassRBEqualityComparer<TEdo> :
    VoiceChordClassRBEqualityComparerBase<IVoiceChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// This is exposed as the interface type, so callers see only Equals and GetHashCode.
    /// </summary>
    public static readonly IEqualityComparer<IVoiceChordClassRB<TEdo>>
        Instance = new VoiceChordClassRBEqualityComparer<TEdo>();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer =>
        PitchClassEqualityComparer<TEdo>.Instance;
}

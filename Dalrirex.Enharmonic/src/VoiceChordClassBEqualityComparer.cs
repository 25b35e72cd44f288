/*
 * Supplies the base equality comparer with PitchClassEqualityComparer as the test for matching
 * tones. Instance is the shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Comparer for <see cref="VoiceChordClassB{TEdo}"/>
/// </summary>
public class VoiceChordClassBEqualityComparer<TEdo> : VoiceChordClassBEqualityComparerBase<IVoiceChordClassB<TEdo>, IPitchClass<TEdo>>
    where 
        TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer 
        => PitchClassEqualityComparer<TEdo>.Instance;

    /// <summary>
    /// Created once per TEdo, because each closed generic type has its own static field.
    /// </summary>
    public static readonly VoiceChordClassBEqualityComparer<TEdo> Instance = new VoiceChordClassBEqualityComparer<TEdo>();
}

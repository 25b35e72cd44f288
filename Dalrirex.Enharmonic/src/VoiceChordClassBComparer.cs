/*
 * Supplies the base comparer with PitchClassComparer as its tone ordering. Instance is a shared,
 * ready-made object.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Comparer for <see cref="VoiceChordClassB{TEdo}"/>
/// </summary>
public class VoiceChordClassBComparer<TEdo> : VoiceChordClassBComparerBase<IVoiceChordClassB<TEdo>, IPitchClass<TEdo>>
    where 
        TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Created once per TEdo, because each closed generic type has its own static field.
    /// </summary>
    public static readonly VoiceChordClassBComparer<TEdo> Instance = new VoiceChordClassBComparer<TEdo>();
}

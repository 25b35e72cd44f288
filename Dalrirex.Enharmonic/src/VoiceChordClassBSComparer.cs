/*
 * Supplies the base comparer with PitchClassComparer as its tone ordering. Instance is the object
 * IVoiceChordClassBS.CompareTo uses.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Comparer for <see cref="VoiceChordClassBS{TEdo}"/>
/// </summary>
public class VoiceChordClassBSComparer<TEdo> : VoiceChordClassBSComparerBase<IVoiceChordClassBS<TEdo>, IPitchClass<TEdo>>
    where 
        TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Created once per TEdo, because each closed generic type has its own static field.
    /// </summary>
    public static readonly VoiceChordClassBSComparer<TEdo> Instance = new VoiceChordClassBSComparer<TEdo>();
}

/*
 * Tests voice-chord prototypes that have a bass for equality. It supplies the base with
 * PitchClassEqualityComparer for pitch classes and VoiceChordShapeEqualityComparer for shapes.
 * VoiceChordPrototypeBComparer uses the ordering counterparts of both.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class VoiceChordPrototypeBEqualityComparer<TEdo>
    : VoiceChordPrototypeBEqualityComparerBase<IVoiceChordPrototypeB<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Reused instance with no state of its own.
    /// </summary>
    public static readonly VoiceChordPrototypeBEqualityComparer<TEdo> Instance = new VoiceChordPrototypeBEqualityComparer<TEdo>();

    protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer { get { return PitchClassEqualityComparer<TEdo>.Instance; } }

    protected override IEqualityComparer<IVoiceChordBShape<TEdo>> _shapeEqualityComparer { get { return VoiceChordShapeEqualityComparer<TEdo>.Instance; } }
}

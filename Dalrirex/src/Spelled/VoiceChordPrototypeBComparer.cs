/*
 * Orders voice-chord prototypes that have a bass by handing the base comparer two parts:
 * PitchClassComparer for pitch classes and VoiceChordShapeComparer for shapes.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class VoiceChordPrototypeBComparer<TEdo>
    : VoiceChordPrototypeBComparerBase<IVoiceChordPrototypeB<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Shared instance; the type holds no fields, so one object serves every caller.
    /// </summary>
    public static readonly VoiceChordPrototypeBComparer<TEdo> Instance = new VoiceChordPrototypeBComparer<TEdo>();

    protected override IComparer<IPitchClass<TEdo>> _classComparer { get { return PitchClassComparer<TEdo>.Instance; } }

    protected override IComparer<IVoiceChordBShape<TEdo>> _shapeComparer { get { return VoiceChordShapeComparer<TEdo>.Instance; } }
}

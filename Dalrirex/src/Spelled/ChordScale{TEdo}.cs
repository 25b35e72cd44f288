/*
 * Specializes the chord-scale base for spelled pitch classes by supplying the spelled and
 * enharmonic tone equality comparers it needs, plus a factory that builds an instance from a shape
 * and a root.
 */
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public class ChordScale<TEdo> : 
    ChordScaleBase<TEdo, IPitchClass<TEdo>, Dalrirex.Enharmonic.IPitchClass<TEdo>>,
    IChordScale<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> SpelledToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<Dalrirex.Enharmonic.IPitchClass<TEdo>> EnharmonicToneEqualityComparer => Dalrirex.Enharmonic.PitchClassEqualityComparer<TEdo>.Instance;

    /// <summary>
    /// Hides the base's static New so that calls through this type build a spelled ChordScale;
    /// Shape and Root are only assigned by the initializer, not checked here.
    /// </summary>
    public new static IChordScale<TEdo> New(IChordScaleShape<TEdo> shape, IPitchClass<TEdo> root)
        => 
            new ChordScale<TEdo>()
            {
                Shape = shape,
                Root = root        
            };
}

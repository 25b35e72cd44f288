/*
 * A chord-scale made from a shape and a root spelled interval class and created through New; it
 * supplies ChordScaleBase with the equality comparers the base requests for spelled and enharmonic
 * tones.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;

namespace Dalrirex.Spelled;

public class RelativeChordScale<TEdo> : ChordScaleBase<TEdo, IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IRelativeChordScale<TEdo> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Returns the same Instance on each access rather than creating a new comparer on each call;
    /// the enharmonic comparer below works the same way.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> SpelledToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<Dalrirex.Enharmonic.IIntervalClass<TEdo>> EnharmonicToneEqualityComparer => Dalrirex.Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;

    /// <summary>
    /// Shape and Root are set in the initializer, so the instance is never observed without both.
    /// </summary>
    public static IRelativeChordScale<TEdo> New(IChordScaleShape<TEdo> shape, IIntervalClass<TEdo> root)
    {
        return new RelativeChordScale<TEdo>() { Shape = shape, Root = root };
    }
}

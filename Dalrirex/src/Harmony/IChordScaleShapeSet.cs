/*
 * Contract for a set of chord-scale shapes that can be matched by a shape query. It lists its
 * chord scales and chord prototypes. It turns into a relative set through an interval class, or
 * into an absolute set through a root pitch class.
 */
using Dalrirex.Common;

namespace Dalrirex.Harmony;

using Spelled;

public partial interface IChordScaleShapeSet<TEdo> : IMatchable<IChordScaleShapeSet<TEdo>, ChordScaleShapeQuery<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IEnumerable<IChordScaleShape<TEdo>> GetChordScales();
    IRelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> transposition);
    IChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root);
    IRelativeChordScaleSet<TEdo> RelativelyToRoot();
    IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordPrototypesB(PlayRootOptions playRoot = PlayRootOptions.Sometimes);
    IEnumerable<IChordPrototypeShape<TEdo>> GetChordPrototypes(PlayRootOptions playRoot = PlayRootOptions.Sometimes);
    IEnumerable<IChordPrototypeShape<TEdo>> GetMinimalChordPrototypes();
    IEnumerable<IChordPrototypeShape<TEdo>> GetMaximalChordPrototypes();
}

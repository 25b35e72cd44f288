using Dalrirex.Common;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

/// <summary>
/// A set of chord scales labeled relative to the root
/// </summary>
public partial interface IRelativeChordScaleSet<TEdo> : IMatchable<IRelativeChordScaleSet<TEdo>, RelativeChordScaleQuery<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IRelativeChordScaleSet<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The transposition that separates the absolute coordinates of the set from the relative coordinates
    /// </summary>
    public IIntervalClass<TEdo> Root { get; }

    /// <summary>
    /// These chord classes come from the set's chord prototypes, shifted by Root.
    /// </summary>
    IEnumerable<IRelativeChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Sometimes);
    IEnumerable<IRelativeChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Sometimes);
    IEnumerable<IRelativeChordClassR<TEdo>> GetMinimalChordClasses();
    IEnumerable<IRelativeChordClassR<TEdo>> GetMaximalChordClasses();
}

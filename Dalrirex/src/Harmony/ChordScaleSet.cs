/*
 * Places one root-relative ChordScaleShapeSet on a concrete root. Every lookup runs on the shape
 * set and moves each result to absolute pitch with AbsolutelyFrom(Root). It behaves as a union of
 * itself alone, never empty, which lets ChordScaleSetUnion flatten it.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleSet<TEdo> : IChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Root { get; }

    internal ChordScaleSet(IPitchClass<TEdo> root, ChordScaleShapeSet<TEdo> shapeSet)
    {
        Root = root;
        _shapeSet = shapeSet;
    }

    public bool IsEmpty => false;
    public IEnumerable<ChordScaleSet<TEdo>> GetSimpleChordScaleSets()
    {
        yield return this;
    }

    public IChordScaleSet<TEdo> Match(ChordScaleQuery<TEdo> query)
    {
        // A null query root matches any root; a different root gives an empty union instead of
        // running the match.
        if (query.Root is not null && !query.Root.Equals(Root))
            return new ChordScaleSetUnion<TEdo>([]);
        // The query is rerooted to this set's root, turned into intervals, matched, and the result
        // moved back to absolute pitch.
        return _shapeSet
            .Match(query.SetRoot(Root).GetShape())
            .AbsolutelyFrom(Root);
    }

    public IEnumerable<IChordScale<TEdo>> GetChordScales() => _shapeSet.GetChordScales().Select(s => s.AbsolutelyFrom(Root));
    public IEnumerable<IChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Always) =>
        _shapeSet.GetChordPrototypes(playRoot).Select(s => s.AbsolutelyFrom(Root));

    public IEnumerable<IChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Always) =>
        _shapeSet.GetChordPrototypesB(playRoot).Select(s => s.AbsolutelyFrom(Root));

    public IEnumerable<IChordClassR<TEdo>> GetMinimalChordClasses() => _shapeSet.GetMinimalChordPrototypes().Select(c => c.AbsolutelyFrom(Root));
    public IEnumerable<IChordClassR<TEdo>> GetMaximalChordClasses() => _shapeSet.GetMaximalChordPrototypes().Select(c => c.AbsolutelyFrom(Root));
    /// <summary>
    /// The shape set is shared, and only the offset changes: the interval from the given pitch
    /// class up to Root.
    /// </summary>
    public IRelativeChordScaleSet<TEdo> RelativelyTo(IPitchClass<TEdo> pitchClass)
    {
        return new RelativeChordScaleSet<TEdo>(pitchClass.GetIntervalTo(Root), _shapeSet);
    }
    
    private ChordScaleShapeSet<TEdo> _shapeSet;
}

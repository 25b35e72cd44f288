/*
 * Pairs a chord-scale shape set with an interval-class Root that offsets it from the absolute
 * root. Every listing passes each shape or prototype through RelativelyTo(Root). A match fails
 * with an empty union when the query names a different root. Otherwise the match runs on the
 * shapes and is placed back at Root. AbsolutelyFrom transposes the given pitch class by Root.
 */
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class RelativeChordScaleSet<TEdo> : IRelativeChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    private ChordScaleShapeSet<TEdo> _shapeSet;

    public IIntervalClass<TEdo> Root { get; }

    internal RelativeChordScaleSet(IIntervalClass<TEdo> root, ChordScaleShapeSet<TEdo> shapeSet)
    {
        Root = root;
        _shapeSet = shapeSet;
    }

    /// <summary>
    /// A single set reports itself as non-empty whatever its shape set contains.
    /// </summary>
    public bool IsEmpty => false;

    public IEnumerable<RelativeChordScaleSet<TEdo>> GetSimpleChordScaleSets()
    {
        // It yields itself so that unions can flatten simple and compound sets the same way.
        yield return this;
    }

    public IRelativeChordScaleSet<TEdo> Match(RelativeChordScaleQuery<TEdo> query)
    {
        // A null query root places no limit on the root.
        if (query.Root != null && !query.Root.Equals(Root))
            return new RelativeChordScaleSetUnion<TEdo>([]);
        
        // The query is given this set's root before it becomes a shape query, and the shape result
        // is made relative to the same root again.
        return _shapeSet
            .Match(query.SetRoot(Root).GetShape())
            .RelativelyTo(Root);
    }

    public IEnumerable<Spelled.IRelativeChordScale<TEdo>> GetChordScales()
    {
        return _shapeSet.GetChordScales().Select(s => s.RelativelyTo(Root));
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        return _shapeSet.GetChordPrototypes(playRoot).Select(s => s.RelativelyTo(Root));
    }

    public IEnumerable<IRelativeChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Sometimes)
    {
        return _shapeSet.GetChordPrototypesB(playRoot).Select(s => s.RelativelyTo(Root));
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMinimalChordClasses()
    {
        return _shapeSet.GetMinimalChordPrototypes().Select(s => s.RelativelyTo(Root));
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMaximalChordClasses()
    {
        return _shapeSet.GetMaximalChordPrototypes().Select(s => s.RelativelyTo(Root));
    }

    public IRelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> newRoot)
    {
        // The new root is subtracted from Root. For example, a Root of a perfect fifth taken
        // relative to a major second gives a perfect fourth.
        return new RelativeChordScaleSet<TEdo>(Root.Add(newRoot.Reverse()), _shapeSet);
    }

    /// <summary>
    /// Only the root moves; the shapes are kept.
    /// </summary>
    public IRelativeChordScaleSet<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        return new RelativeChordScaleSet<TEdo>(Root.Transpose(interval), _shapeSet);
    }

    public IChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
    {
        // For example, root C with a Root of a major third gives a chord-scale set on E.
        return new ChordScaleSet<TEdo>(root.Transpose(Root), _shapeSet);
    }
}

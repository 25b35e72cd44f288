using Dalrirex.Common;
using Dalrirex.Spelled;

namespace Dalrirex.Harmony;

public class RelativeChordScaleSetUnion<TEdo> : IRelativeChordScaleSet<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly IReadOnlyCollection<RelativeChordScaleSet<TEdo>> _subsets;
    public IIntervalClass<TEdo> Root { get; }

    public RelativeChordScaleSetUnion(IEnumerable<RelativeChordScaleSet<TEdo>> subsets)
    {
        // Root is set only when every subset shares one root; with none, SingleOrDefault gives
        // null, and differing roots make it throw.
        Root = subsets.Select(s => s.Root).Distinct(Spelled.IntervalClassEqualityComparer<TEdo>.Instance).SingleOrDefault()!;
        // Enumerated separately from the root computation, so a lazy source is walked twice.
        _subsets = subsets.ToArray();
    }
    
    public bool IsEmpty => _subsets.Count == 0;

    public IEnumerable<RelativeChordScaleSet<TEdo>> GetSimpleChordScaleSets()
    {
        return _subsets;
    }

    public IRelativeChordScaleSet<TEdo> Match(RelativeChordScaleQuery<TEdo> query)
    {
        throw new NotImplementedException();
    }

    public IEnumerable<Spelled.IRelativeChordScale<TEdo>> GetChordScales()
    {
        return _subsets
            .SelectMany(s => s.GetChordScales())
            .Distinct(RelativeChordScaleEqualityComparer<TEdo>.Instance);
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Ignore)
    {
        throw new NotImplementedException();
    }

    public IEnumerable<IRelativeChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Ignore)
    {
        throw new NotImplementedException();
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMinimalChordClasses()
    {
        throw new NotImplementedException();
    }

    public IEnumerable<IRelativeChordClassR<TEdo>> GetMaximalChordClasses()
    {
        throw new NotImplementedException();
    }

    public IRelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> transposition)
    {
        throw new NotImplementedException();
    }

    public IChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
    {
        throw new NotImplementedException();
    }
}

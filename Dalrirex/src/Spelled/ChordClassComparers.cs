/*
 * Orders and equates spelled bass-and-soprano chord classes by plugging the pitch-class comparers
 * into shared generic bases. Each type exposes one reusable Instance.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassBSComparer<TEdo> : Common.ChordClassBSComparerBase<IChordClassBS<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
    public static readonly ChordClassBSComparer<TEdo> Instance = new();
}

public class ChordClassBSEqualityComparer<TEdo> : Common.ChordClassBSEqualityComparerBase<IChordClassBS<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The equality base needs an ordering comparer as well as an equality comparer.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
    public static readonly ChordClassBSEqualityComparer<TEdo> Instance = new();
}

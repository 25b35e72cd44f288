/*
 * Holds a chord class expressed as interval classes relative to some reference, together with a
 * chosen root and bass class. Construction goes through New, which hands the data to
 * ChordClassBase and then derives EquivalenceRatio from the tones. The explicit interface members
 * only re-expose base properties under each interface that asks for them.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordClassRB<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassRB<TEdo> where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassRB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bassClass, IIntervalClass<TEdo> root)
    {
        return new RelativeChordClassRB<TEdo>(tones, bassClass, root);
    }

    /// <summary>
    /// New takes the bass before the root, but the base receives them as root then bass class, with
    /// null in the last slot, which the soprano variant fills.
    /// </summary>
    private RelativeChordClassRB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bassClass, IIntervalClass<TEdo> root)
        : base(tones, root, bassClass, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
#pragma warning disable IDE0051 // Remove unused private members
    IIntervalClass<TEdo> IRelativeChordClassRB<TEdo>.BassClass => BassClass;
    IIntervalClass<TEdo> IRelativeChordClassR<TEdo>.Root => Root;
    IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => BassClass;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ContainsInterval(intervalClass);
    IIntervalClass<TEdo> IGetRoot<IIntervalClass<TEdo>>.Root => Root;
    IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass;
#pragma warning restore IDE0051 // Remove unused private members

}

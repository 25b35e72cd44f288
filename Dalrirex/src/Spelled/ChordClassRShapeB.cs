/*
 * Defines the bass-bearing variant of the spelled chord shape, with its own ordering and equality
 * comparers. The shape passes its tones and bass interval to a generic base and derives
 * EquivalenceRatio from the tones alone. It exposes the base's stored bass through both interface
 * views of IntervalToBass. The comparers mirror the bassless ones but build on the bass-aware
 * generic bases.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class ChordClassRShapeB<TEdo> : ChordClassShapeBase<IIntervalClass<TEdo>>, IChordClassRShapeB<TEdo> where TEdo : Core.IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance; 
    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
    
    public Fraction EquivalenceRatio { get; }

    public static IChordClassRShapeB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
        => new ChordClassRShapeB<TEdo>(tones, bass);
    /// <summary>
    /// The bass is handed only to the base, so the bass plays no part in computing
    /// EquivalenceRatio.
    /// </summary>
    private ChordClassRShapeB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass) : 
        base(tones, bass) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

    /// <summary>
    /// The interface's defaults for this property and for the IGetIntervalToBass view read each
    /// other. Both are therefore supplied here from base storage, which ends that loop.
    /// </summary>
    IIntervalClass<TEdo> IChordClassRShapeB<TEdo>.IntervalToBass => base.IntervalToBass;
    IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => base.IntervalToBass;
}

public class ChordClassRShapeBComparer<TEdo> : ChordClassShapeBComparerBase<IChordClassRShapeB<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    public static readonly ChordClassRShapeBComparer<TEdo> Instance = new ChordClassRShapeBComparer<TEdo>();
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

public class ChordClassRShapeBEqualityComparer<TEdo> : ChordClassShapeBEqualityComparerBase<IChordClassRShapeB<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    public static readonly ChordClassRShapeBEqualityComparer<TEdo> Instance = new ChordClassRShapeBEqualityComparer<TEdo>();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}

/*
 * Defines a spelled chord shape whose tones are interval classes, plus its ordering and equality
 * comparers. The shape class only plugs spelled interval-class comparers into its generic base and
 * records an equivalence ratio. Each comparer class exposes a shared Instance and hands the same
 * spelled interval-class comparers to its generic base.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class ChordClassRShape<TEdo> : ChordClassShapeBase<IIntervalClass<TEdo>>, IChordClassRShape<TEdo> where TEdo : Core.IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance; 
    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
    
    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// Construction goes only through this factory, which returns the interface type, because the
    /// constructor is private.
    /// </summary>
    public static IChordClassRShape<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones) => new ChordClassRShape<TEdo>(tones);
    /// <summary>
    /// The base constructor runs before this body, so EquivalenceRatio is derived from the same
    /// tones after the base has taken them.
    /// </summary>
    private ChordClassRShape(IEnumerable<IIntervalClass<TEdo>> tones) : base(tones) => 
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
}

public class ChordClassRShapeComparer<TEdo> : ChordClassShapeComparerBase<IChordClassRShape<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    public static readonly ChordClassRShapeComparer<TEdo> Instance = new ChordClassRShapeComparer<TEdo>();
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

public class ChordClassRShapeEqualityComparer<TEdo> : ChordClassShapeEqualityComparerBase<IChordClassRShape<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo>
{
    public static readonly ChordClassRShapeEqualityComparer<TEdo> Instance = new ChordClassRShapeEqualityComparer<TEdo>();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}

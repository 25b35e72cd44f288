/*
 * Models a set of spelled pitch classes with a chosen root, and provides singleton comparers for
 * such chords. The constructor passes the tones and root to ChordClassBase and records the
 * equivalence ratio derived from the same tones. The explicit interface members forward Root,
 * Intervals and ContainsInterval to the base, so every interface view reads one stored value.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class ChordClassR<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassR<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// New is the only way to create an instance, since the constructor is private;
    /// IChordClassR.Transpose uses it to build transposed copies.
    /// </summary>
    public static IChordClassR<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
        => new ChordClassR<TEdo>(tones, root);
    private ChordClassR(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
        : base(tones, root, null, null) {
        EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio<IPitchClass<TEdo>>(tones);
    }

    IPitchClass<TEdo> IChordClassR<TEdo>.Root => base.Root;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => base.Intervals;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => base.Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass)
        => base.ContainsInterval(intervalClass);
    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => base.Root;
}


public class ChordClassRComparer<TEdo> : ChordClassRComparerBase<IChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : Dalrirex.Core.IEdo<TEdo>
{
    /// <summary>
    /// Shared stateless instance that IChordClassR.CompareTo delegates to; the base ordering logic
    /// needs only the pitch-class comparer supplied here.
    /// </summary>
    public static readonly ChordClassRComparer<TEdo> Instance = new();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

public class ChordClassREqualityComparer<TEdo> : ChordClassREqualityComparerBase<IChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// IChordClassR.Equals delegates here; the base uses both the equality comparer and the
    /// ordering comparer supplied below.
    /// </summary>
    public static readonly ChordClassREqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

/*
 * Concrete chord of interval voices, created only through New because the constructor is private.
 * The base class holds the voices. The three overridden comparers tell it how tones match, how
 * tone classes match and how tones sort.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class RelativeVoiceChord<TEdo>
    : ConformableVoiceChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IRelativeVoiceChord<TEdo>
    where TEdo : IEdo<TEdo>
{
    public static IRelativeVoiceChord<TEdo> New(IEnumerable<IInterval<TEdo>> intervals)
        => new RelativeVoiceChord<TEdo>(intervals);

    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// The base constructor runs first, so ToneClasses already exists when the equivalence ratio is
    /// derived and validated, once for each chord.
    /// </summary>
    private RelativeVoiceChord(IEnumerable<IInterval<TEdo>> intervals) : base(intervals)
        => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(ToneClasses);

    /// <summary>
    /// Matches tone classes with the enharmonic interval-class comparer, while tones themselves use
    /// the interval comparers below.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>>
        ClassEqualityComparer => Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IInterval<TEdo>>
        ToneEqualityComparer => Enharmonic.IntervalEqualityComparer<TEdo>.Instance;

    protected override IComparer<IInterval<TEdo>>
        ToneComparer => Enharmonic.IntervalComparer<TEdo>.Instance;
}

/*
 * Implements the relative chord class as a ChordClassBase whose tones and intervals are both
 * spelled interval classes. Because of this, one interval-class comparer serves for both tone
 * equality and interval equality. The constructor is private, so instances come only from New, and
 * the constructor also derives the equivalence ratio from the tones. The two comparer classes hold
 * no state. They feed interval-class ordering and equality to the plain ChordClassComparerBase and
 * ChordClassEqualityComparerBase, rather than the soprano-aware bases used for ChordClassS.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class RelativeChordClass<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClass<TEdo>
        where TEdo : IEdo<TEdo>
    {
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer =>
            IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer =>
            IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

        public Dalrirex.Infra.Fraction EquivalenceRatio { get; }

        public static IRelativeChordClass<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones) =>
            new RelativeChordClass<TEdo>(tones);
        RelativeChordClass(IEnumerable<IIntervalClass<TEdo>> tones)
            : base(tones, null, null, null)
        {
            // The ratio is computed from the same tones sequence the base received, after the base
            // constructor has run.
            EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }
    }

    public class RelativeChordClassComparer<TEdo> : ChordClassComparerBase<IRelativeChordClass<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public RelativeChordClassComparer()
        { }
        public static readonly RelativeChordClassComparer<TEdo> Instance = new RelativeChordClassComparer<TEdo>();
        override protected IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }

    public class RelativeChordClassEqualityComparer<TEdo> :
        ChordClassEqualityComparerBase<IRelativeChordClass<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public RelativeChordClassEqualityComparer()
        { }
        public static readonly RelativeChordClassEqualityComparer<TEdo> Instance = new RelativeChordClassEqualityComparer<TEdo>();
        override protected IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        override protected IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

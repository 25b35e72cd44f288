/*
 * Represents a set of spelled pitch classes with a marked soprano. It is built on ChordClassBase,
 * which gets the tones and soprano, plus the pitch-class and interval-class comparers supplied by
 * the overrides below. The constructor also derives an equivalence ratio from the tones through
 * Continuous.Op. The two comparer classes hold no state and are shared through Instance. They hand
 * pitch-class ordering and equality to ChordClassSComparerBase and
 * ChordClassSEqualityComparerBase, and IChordClassS routes CompareTo and Equals to them.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class ChordClassS<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassS<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Tone equality works on pitch classes, while interval equality works on interval classes,
        /// matching the two type arguments given to ChordClassBase.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer =>
            PitchClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer =>
            IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

        public Dalrirex.Infra.Fraction EquivalenceRatio { get; }

        public static IChordClassS<TEdo> New(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> soprano) =>
            new ChordClassS<TEdo>(tones, soprano);

        public ChordClassS(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> soprano)
            : base(tones, null, null, soprano)
        {
            // This runs after the base constructor. The same tones sequence goes to both, so a
            // deferred sequence, such as the Select built in Transpose, may be enumerated by each
            // of them.
            EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        /// <summary>
        /// Both explicit members return base.SopranoClass. This replaces the IChordClassS default,
        /// which would read back through IGetSopranoClass.
        /// </summary>
        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;
    }

    public class ChordClassSComparer<TEdo> : ChordClassSComparerBase<IChordClassS<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public ChordClassSComparer()
        { }
        /// <summary>
        /// It holds no state, so one shared instance can serve every comparison.
        /// </summary>
        public static readonly ChordClassSComparer<TEdo> Instance = new ChordClassSComparer<TEdo>();
        override protected IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
    }

    public class ChordClassSEqualityComparer<TEdo> :
        ChordClassSEqualityComparerBase<IChordClassS<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public ChordClassSEqualityComparer()
        { }
        public static readonly ChordClassSEqualityComparer<TEdo> Instance = new ChordClassSEqualityComparer<TEdo>();
        override protected IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        override protected IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
    }
}

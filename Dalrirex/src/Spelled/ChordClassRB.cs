/*
 * Represents a chord as a set of spelled pitch classes with a designated root and bass class,
 * built only through the static New factory. The three comparer overrides give the shared base
 * class the pitch-class and interval-class comparers it uses, and the constructor also derives an
 * equivalence ratio from the tones. The explicit interface members forward each inherited
 * interface's root, bass and interval accessors to the same base properties, so a chord reads the
 * same through any of them. Two singleton comparers order and equate whole chords by plugging
 * pitch-class comparers into their shared bases.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public partial class ChordClassRB<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassRB<TEdo>
        where TEdo : Core.IEdo<TEdo>
    {
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

        /// <summary>
        /// Set once at construction from the tones passed to New, so it cannot change afterwards.
        /// </summary>
        public Fraction EquivalenceRatio { get; }

        public static IChordClassRB<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
            => new ChordClassRB<TEdo>(tones, bassClass, root);
        /// <summary>
        /// New takes the bass before the root, but the base constructor receives the root before
        /// the bass, so keep this swap when editing either signature.
        /// </summary>
        private ChordClassRB(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
            : base(tones, root, bassClass, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

        #region Interface redeclarations
        #region BassClass for B
        IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass => BassClass;
        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
        #endregion

        #region Root for R
        IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;
        IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => Root;
        #endregion

        #region For RShape
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
        bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ContainsInterval(intervalClass);
        #endregion
        #endregion
    }

    public class ChordClassRBComparer<TEdo> : ChordClassRBComparerBase<IChordClassRB<TEdo>, IPitchClass<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;

        /// <summary>
        /// One shared instance per TEdo serves every caller, since this comparer holds no state of
        /// its own.
        /// </summary>
        public static readonly ChordClassRBComparer<TEdo> Instance = new ChordClassRBComparer<TEdo>();
    }

    public class ChordClassRBEqualityComparer<TEdo> : ChordClassRBEqualityComparerBase<IChordClassRB<TEdo>, IPitchClass<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;

        #region Singleton
        public static readonly ChordClassRBEqualityComparer<TEdo> Instance = new ChordClassRBEqualityComparer<TEdo>();
        #endregion
    }
}

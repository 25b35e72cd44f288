/*
 * Concrete relative chord class with a bass and a soprano but no root. The base class stores the
 * tones, bass and soprano, and the constructor also checks the tones to record their equivalence
 * ratio. Explicit interface members forward both the specific and the generic bass and soprano
 * getters to the same stored values.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;
using System.Collections.Generic;

namespace Dalrirex.Enharmonic
{
    public class RelativeChordClassBS<TEdo>
        : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
          IRelativeChordClassBS<TEdo>, IRelativeChordClassBS
        where TEdo : IEdo<TEdo>
    {
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

        /// <summary>
        /// Computed from the tones once at construction and never changed afterwards.
        /// </summary>
        public Fraction EquivalenceRatio { get; }

        /// <summary>
        /// The constructor is private, so this factory is the only way to build one, and the result
        /// is typed as the interface.
        /// </summary>
        public static IRelativeChordClassBS<TEdo> New(
            IEnumerable< IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass, IIntervalClass<TEdo> soprano) => new RelativeChordClassBS<TEdo>(tones, bass, soprano);

        private RelativeChordClassBS(
            IEnumerable< IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass, IIntervalClass<TEdo> soprano)
            : base(tones, null, bass, soprano)
        {
            EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
        }

        /// <summary>
        /// The four explicit getters let both the relative-chord views and the generic getter
        /// interfaces return the one bass and soprano that the base stores.
        /// </summary>
        IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => BassClass;
        IIntervalClass<TEdo> IRelativeChordClassS<TEdo>.SopranoClass => SopranoClass;
        IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass;
        IIntervalClass<TEdo> IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => SopranoClass;
    }
}

/*
 * Represents a chord built from interval classes that are relative rather than fixed to pitches,
 * with a bass and a soprano but no root. New is the only way to create one, and it forwards to a
 * private constructor. That constructor hands the tones, bass and soprano to ChordClassBase and
 * records an equivalence ratio taken from the tones. Tone identity, interval identity and ordering
 * all use the interval-class comparers.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public class RelativeChordClassBS<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassBS<TEdo> where TEdo : IEdo<TEdo>
    {
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

        public Fraction EquivalenceRatio { get; }

        public static IRelativeChordClassBS<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass, IIntervalClass<TEdo> soprano)
        {
            return new RelativeChordClassBS<TEdo>(tones, bass, soprano);
        }
        /// <summary>
        /// Root is passed as default because this kind carries only a bass and a soprano. The ratio
        /// comes from Continuous.Op.GetAndValidateEquivalenceRatio over the same tones.
        /// </summary>
        private RelativeChordClassBS(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass, IIntervalClass<TEdo> soprano)
            : base(tones, default, bass, soprano)
        {
            EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        /// <summary>
        /// Each explicit implementation below returns the base value, so the bass-only,
        /// soprano-only and generic getter interfaces all report the same bass and soprano.
        /// </summary>
        IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => base.BassClass;

        IIntervalClass<TEdo> IRelativeChordClassS<TEdo>.SopranoClass => base.SopranoClass;

        IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => base.BassClass;

        IIntervalClass<TEdo> IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => base.SopranoClass;
    }

}

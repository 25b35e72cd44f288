/*
 * Defines a chord class for tunings of type TEdo that holds pitch-class tones, a bass class and a
 * concrete soprano pitch, plus an ordering comparer and an equality comparer for it. Instances are
 * built through New, which hands the tones, bass class and soprano to the shared base class and
 * then derives EquivalenceRatio from the same tones. Each explicit interface member forwards to an
 * inherited property, so every interface view reports the same bass class, soprano class and
 * soprano. The two comparer classes only plug the TEdo pitch and pitch-class comparers into their
 * base classes, and each exposes one shared Instance.
 */
using Pidgin;
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public class VoiceChordClassBSx<TEdo>
        : VoiceChordClassBase<
            IPitch<TEdo>,
            IPitchClass<TEdo>,
            IIntervalClass<TEdo>>,
        IVoiceChordClassBSx<TEdo>
        where TEdo: IEdo<TEdo>
    {
        /// <summary>
        /// These three overrides choose how the base class matches tones, matches intervals and
        /// orders tones; changing one changes how the base class compares tone sets.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override System.Collections.Generic.IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

        /// <summary>
        /// This value is set only in the constructor and never changes afterwards.
        /// </summary>
        public Dalrirex.Infra.Fraction EquivalenceRatio { get; }

        public static IVoiceChordClassBSx<TEdo> New(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> bassClass,
            IPitch<TEdo> soprano)
        {
            return new VoiceChordClassBSx<TEdo>(tones, bassClass, soprano);
        }
        
        /// <summary>
        /// The constructor is private, so New is the only way to build one. The bass pitch is
        /// passed as null because this chord class keeps only a bass class and a soprano pitch.
        /// </summary>
        private VoiceChordClassBSx(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> bassClass,
            IPitch<TEdo> soprano)
            : base(
                tones,
                null,
                bassClass,
                null,
                null,
                soprano)
        {
            // This runs after the base constructor, and it reads the same tones sequence that the
            // base class was given.
            EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio(tones);

        }

        /// <summary>
        /// All explicit implementations below return the inherited values, so a caller gets the
        /// same result whichever interface it uses.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;

        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => SopranoClass;

        IPitch<TEdo> IChordClassBSx<TEdo>.Soprano => Soprano;

        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;

        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => SopranoClass;

        IPitchClass<TEdo> Common.IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;

        IPitch<TEdo> Common.IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => Soprano;

        IPitchClass<TEdo> Common.IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => SopranoClass;
    }

    public class VoiceChordClassBSxComparer<TEdo>
        : VoiceChordClassBSxComparerBase<
            IVoiceChordClassBSx<TEdo>,
            IPitch<TEdo>,
            IPitchClass<TEdo>>
            where TEdo : IEdo<TEdo>
    {
        public static readonly VoiceChordClassBSxComparer<TEdo> Instance = new ();
        /// <summary>
        /// These properties give the inherited comparison logic the pitch ordering and the
        /// pitch-class ordering it uses.
        /// </summary>
        protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;
    }

    public class VoiceChordClassBSxEqualityComparer<TEdo>
        : VoiceChordClassBSxEqualityComparerBase<
            IVoiceChordClassBSx<TEdo>,
            IPitch<TEdo>,
            IPitchClass<TEdo>>
            where TEdo : IEdo<TEdo>
    {
        public static readonly VoiceChordClassBSxEqualityComparer<TEdo> Instance = new ();
        /// <summary>
        /// These properties give the inherited equality logic its pitch equality and pitch-class
        /// equality.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
        protected override System.Collections.Generic.IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    }
}

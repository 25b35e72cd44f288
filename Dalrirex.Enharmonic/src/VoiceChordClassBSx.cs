/*
 * Models a chord as a set of pitch classes plus a bass given only as a pitch class and a soprano
 * given as a concrete pitch. Callers build instances through the static New factory, which hands
 * the tones, bass class and soprano to the shared base constructor and then derives
 * EquivalenceRatio from the same tone sequence. The class fixes the base's tone and interval
 * comparers to the TEdo-specific singletons. The two comparer classes supply concrete pitch and
 * pitch-class comparers to their generic bases for ordering and equality checks on these chords.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic
{
    public class VoiceChordClassBSx<TEdo> : VoiceChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassBSx<TEdo> where TEdo : IEdo<TEdo>
    {
        /**************************/
        /***** IEqualityComparer & IComparer ***/
        /**************************/
        
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        /// <summary>
        /// These overrides plug the TEdo pitch-class and interval-class singletons into the base
        /// class, so every instance compares tones and intervals with the same shared comparers.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

        //////////////////////////////
        /// Original
        
        public Fraction EquivalenceRatio { get; }

        //////////////////////////////
        
        public static IVoiceChordClassBSx<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitch<TEdo> soprano) =>
            new VoiceChordClassBSx<TEdo>(tones, bassClass, soprano);

        /// <summary>
        /// The constructor is private, so New is the only way to create an instance; the base
        /// constructor runs before EquivalenceRatio is set.
        /// </summary>
        private VoiceChordClassBSx(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitch<TEdo> soprano) : base(
            tones: tones,
            bassClass: bassClass,
            soprano: soprano
        )
        {
            // The ratio comes from the tone classes alone, so the bass class and soprano do not
            // affect it; any exception from the validation leaves New without a result.
            this.EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        // 明示的実装.
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => this.BassClass;
        /// <summary>
        /// Each explicit implementation forwards to the single base property, so every interface
        /// view of bass class and soprano class returns the same value.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => this.SopranoClass;
        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => this.BassClass;
        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => this.SopranoClass;
        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => this.BassClass;
        /// <summary>
        /// The soprano view returns the concrete pitch stored by the base, not a class.
        /// </summary>
        IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => this.Soprano;
        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => this.SopranoClass;
    }

    public class VoiceChordClassBSxComparer<TEdo> : VoiceChordClassBSxComparerBase<IVoiceChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The comparer holds no instance fields of its own, so one shared Instance serves every
        /// caller.
        /// </summary>
        public static readonly VoiceChordClassBSxComparer<TEdo> Instance = new VoiceChordClassBSxComparer<TEdo>();
        protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;
    }

    public class VoiceChordClassBSxEqualityComparer<TEdo>: VoiceChordClassBSxEqualityComparerBase<IVoiceChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The equality comparer is likewise shared through a single static Instance.
        /// </summary>
        public static readonly VoiceChordClassBSxEqualityComparer<TEdo> Instance = new VoiceChordClassBSxEqualityComparer<TEdo>();
        protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    }
}

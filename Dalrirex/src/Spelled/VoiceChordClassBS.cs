/*
 * Implements a spelled pitch-class chord that records both a bass class and a soprano class. It
 * plugs the spelled pitch-class and interval-class comparers into the generic VoiceChordClassBase,
 * and it computes an equivalence ratio from the tones when the object is built. Explicit interface
 * members send every inherited BassClass and SopranoClass path to the same base properties.
 */
using Dalrirex.Infra;
using Dalrirex.Enharmonic;
using Dalrirex.Continuous;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    public class VoiceChordClassBS<TEdo>
        : VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
        IVoiceChordClassBS<TEdo>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>
        /// These overrides decide how the base class matches and orders tones and intervals.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        public Fraction EquivalenceRatio { get; }
        /// <summary>
        /// This is the only public way to create an instance, because the constructor is private.
        /// </summary>
        public static IVoiceChordClassBS<TEdo> New(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> bassClass,
            IPitchClass<TEdo> sopranoClass)
            => new VoiceChordClassBS<TEdo>(tones, bassClass, sopranoClass);

        /// <summary>
        /// Passes null as the base's second argument and forwards the bass and soprano classes
        /// unchanged.
        /// </summary>
        private VoiceChordClassBS(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> bassClass,
            IPitchClass<TEdo> sopranoClass)
            : base(tones, null, bassClass, sopranoClass)
        {
            // Computed from the tones sequence passed in, not from the collection the base stores.
            EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        #region Explicit implementations to resolve duplicate inheritance paths
        
        #region IVoiceChordClassB/S<IPitchClass<TEdo>> - resolved via base class
        /// <summary>
        /// Each explicit property returns the base value, so every interface view reports the same
        /// bass or soprano.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;
        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => SopranoClass;
        #endregion
        
        #region IChordClassB/S<IPitchClass<TEdo>> - resolved via base class
        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => SopranoClass;
        #endregion
        
        #region IGetBassClass/IGetSopranoClass<IPitchClass<TEdo>> - resolved via base class
        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => SopranoClass;
        #endregion
        
        #endregion
    }
}

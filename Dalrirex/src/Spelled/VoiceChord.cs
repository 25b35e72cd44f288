/*
 * Holds a chord of spelled pitches. It plugs the spelled pitch and pitch-class comparers into the
 * shared voice-chord base, which does the chord logic. At construction it derives an equivalence
 * ratio from the chord's tone classes.
 */
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;
    public class VoiceChord<TEdo>
        : Dalrirex.Common.ConformableVoiceChordBase<IPitch<TEdo>, IPitchClass<TEdo>>, IVoiceChord<TEdo>
        where TEdo : IEdo<TEdo>
    {
        #region protected overrides
        protected override IEqualityComparer<IPitchClass<TEdo>> ClassEqualityComparer
        {
            get { return PitchClassEqualityComparer<TEdo>.Instance; }
        }
        protected override IEqualityComparer<IPitch<TEdo>> ToneEqualityComparer
        {
            get { return PitchEqualityComparer<TEdo>.Instance; }
        }
        protected override IComparer<IPitch<TEdo>> ToneComparer
        {
            get { return PitchComparer<TEdo>.Instance; }
        }
        #endregion
        #region properties
        public Fraction EquivalenceRatio { get; }
        #endregion
        #region factory
        /// <summary>
        /// This is the only way to build one, because the constructor is private.
        /// </summary>
        public static IVoiceChord<TEdo> New(IEnumerable<IPitch<TEdo>> voices) => new VoiceChord<TEdo>(voices);
        #endregion
        #region constructors
        private VoiceChord(IEnumerable<IPitch<TEdo>> voices)
            : base(voices)
        {
            // The base constructor has already run here, so ToneClasses is built from the given
            // voices before the ratio is derived and validated from them.
            this.EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio(ToneClasses);
        }
        #endregion
    }

/*
 * Models a spelled chord class whose tones are pitch classes but whose bass and soprano are full
 * pitches. The constructor stores bass and soprano through the base class and works out
 * EquivalenceRatio from the tones. The many explicit interface members all return the base class's
 * Bass, Soprano, BassClass and SopranoClass, so every interface view reports the same values. Two
 * companion classes give ordering and equality for this kind of chord. Each one supplies the pitch
 * and pitch-class comparers to its generic base class and is used through a shared Instance.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public class VoiceChordClassBxSx<TEdo>
        : VoiceChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>,
        IVoiceChordClassBxSx<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The base class uses this to judge tone classes by their spelling.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer =>
            PitchClassEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer =>
            IntervalClassEqualityComparer<TEdo>.Instance;

        /// <summary>
        /// The base class uses this to order tone classes.
        /// </summary>
        protected override IComparer<IPitchClass<TEdo>> Comparer =>
            PitchClassComparer<TEdo>.Instance;

        /// <summary>
        /// Set once in the constructor from the tones and never changed after that.
        /// </summary>
        public Fraction EquivalenceRatio { get; }

        /// <summary>
        /// The only way to build one, because the constructor is private.
        /// </summary>
        public static IVoiceChordClassBxSx<TEdo> New(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitch<TEdo> bass,
            IPitch<TEdo> soprano) => new VoiceChordClassBxSx<TEdo>(tones, bass, soprano);

        /// <summary>
        /// The three arguments before bass are passed as default. Building the object depends on
        /// Op.GetAndValidateEquivalenceRatio accepting the tones.
        /// </summary>
        private VoiceChordClassBxSx(
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitch<TEdo> bass,
            IPitch<TEdo> soprano)
            : base(tones, default, default, default, bass, soprano) =>
            EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

        /// <summary>
        /// Each explicit member below forwards to the base class, so each interface gives the same
        /// answer.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => base.BassClass;

        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => base.SopranoClass;

        IPitch<TEdo> IChordClassBxSx<TEdo>.Soprano => base.Soprano;

        IPitch<TEdo> IChordClassBxSx<TEdo>.Bass => base.Bass;

        IPitch<TEdo> IChordClassBSx<TEdo>.Soprano => base.Soprano;

        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;

        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;

        IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => base.Soprano;

        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;

        IPitch<TEdo> IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>.Bass => base.Bass;

        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;
    }

    public class VoiceChordClassBxSxComparer<TEdo> :
        VoiceChordClassBxSxComparerBase<IVoiceChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared instance, since the class only returns fixed singleton comparers.
        /// </summary>
        public static readonly
            VoiceChordClassBxSxComparer<TEdo> Instance = new VoiceChordClassBxSxComparer<TEdo>();

        /// <summary>
        /// Used for the bass and soprano, which are full pitches and not pitch classes.
        /// </summary>
        protected override IComparer<IPitch<TEdo>> _pitchComparer =>
            PitchComparer<TEdo>.Instance;

        protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer =>
            PitchClassComparer<TEdo>.Instance;
    }

    public class VoiceChordClassBxSxEqualityComparer<TEdo> :
         VoiceChordClassBxSxEqualityComparerBase<IVoiceChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
         where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared instance, built the same way as the ordering comparer.
        /// </summary>
        public static readonly
            VoiceChordClassBxSxEqualityComparer<TEdo> Instance = new VoiceChordClassBxSxEqualityComparer<TEdo>();

        /// <summary>
        /// Used to check full pitches, so the same pitch class in another register counts as
        /// different.
        /// </summary>
        protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer =>
            PitchEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer =>
            PitchClassEqualityComparer<TEdo>.Instance;
    }
}

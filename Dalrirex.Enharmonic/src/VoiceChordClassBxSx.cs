/*
 * Models a chord as a set of pitch classes with both bass and soprano given as concrete pitches,
 * and exposes immutable edits through default interface methods. Transpose, SetBass and SetSoprano
 * never modify the receiver; each builds a fresh VoiceChordClassBxSx through New, so the
 * constructor's EquivalenceRatio validation runs again on every derived chord. CompareTo and
 * Equals on the interface delegate to the singleton comparer and equality comparer at the end of
 * the file, which plug TEdo pitch and pitch-class comparers into generic bases. The class itself
 * forwards its many interface views of bass, soprano and their classes to the shared base
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic
{
    /// <summary>
    /// The default methods here depend only on ToneClasses, Bass and Soprano, so any implementer
    /// gets transposition, editing and comparison without further code.
    /// </summary>
    public interface IVoiceChordClassBxSx<TEdo>: IVoiceChordClassBSx<TEdo>, IChordClassBxSx<TEdo>, Common.IVoiceChordClassBxSx<IPitch<TEdo>, IPitchClass<TEdo>>, ITransposable<IInterval<TEdo>, IVoiceChordClassBxSx<TEdo>>, IComparable<IVoiceChordClassBxSx<TEdo>>, IEquatable<IVoiceChordClassBxSx<TEdo>> where TEdo : IEdo<TEdo>
    {
        // covariant return
        IVoiceChordClassBxSx<TEdo> ITransposable<IInterval<TEdo>, IVoiceChordClassBxSx<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
        /// <summary>
        /// The tone classes, bass and soprano are all shifted by the same interval, so their
        /// relative positions stay the same; the explicit ITransposable member above routes through
        /// this method so both signatures return the same new chord.
        /// </summary>
        new IVoiceChordClassBxSx<TEdo> Transpose(IInterval<TEdo> interval) => VoiceChordClassBxSx<TEdo>.New(
            this.ToneClasses.Select(p => p.Transpose(interval)),
            this.Bass.Transpose(interval), 
            this.Soprano.Transpose(interval)
        );
        
        // New methods
        IVoiceChordClassBxSx<TEdo> SetBass(IPitch<TEdo> bass) => VoiceChordClassBxSx<TEdo>.New(
            this.ToneClasses,
            bass: bass, 
            soprano: this.Soprano
        );

        /// <summary>
        /// Like SetBass, this keeps the existing tone classes and the other voice unchanged and
        /// swaps in only the given pitch, returning a new chord instead of changing this one.
        /// </summary>
        IVoiceChordClassBxSx<TEdo> SetSoprano(IPitch<TEdo> soprano) => VoiceChordClassBxSx<TEdo>.New(
            this.ToneClasses,
            bass: this.Bass, 
            soprano: soprano
        );

        /// <summary>
        /// Ordering is delegated to the shared comparer, so sorting through IComparable and through
        /// the comparer gives the same order.
        /// </summary>
        int IComparable<IVoiceChordClassBxSx<TEdo>>.CompareTo(IVoiceChordClassBxSx<TEdo> other) 
            => VoiceChordClassBxSxComparer<TEdo>.Instance.Compare(this, other);

        /// <summary>
        /// Equality likewise goes through the shared equality comparer.
        /// </summary>
        bool IEquatable<IVoiceChordClassBxSx<TEdo>>.Equals(IVoiceChordClassBxSx<TEdo> other) 
            => VoiceChordClassBxSxEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    
    public class VoiceChordClassBxSx<TEdo> : VoiceChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassBxSx<TEdo> where TEdo : IEdo<TEdo>
    {
        /**************************/
        /***** IEqualityComparer & IComparer ***/
        /**************************/
        
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        /// <summary>
        /// The base class uses these TEdo singletons for tone and interval comparisons.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;


        //////////////////////////////
        /// Original
        
        public Fraction EquivalenceRatio { get; }

        //////////////////////////////
        
        public static IVoiceChordClassBxSx<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitch<TEdo> bass, IPitch<TEdo> soprano) =>
            new VoiceChordClassBxSx<TEdo>(tones, bass, soprano);
        /// <summary>
        /// Only New reaches this constructor; bass and soprano here are both concrete pitches
        /// passed straight to the base.
        /// </summary>
        private VoiceChordClassBxSx(IEnumerable<IPitchClass<TEdo>> tones, IPitch<TEdo> bass, IPitch<TEdo> soprano): base(
            tones: tones,
            bass: bass,
            soprano: soprano
        )
        {
            // As in the bass-class variant, the ratio is derived from the tone classes only, after
            // the base constructor has stored all fields.
            this.EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        // 明示的実装.
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => this.BassClass;
        /// <summary>
        /// These explicit implementations map each inherited interface's property to the one base
        /// value, so all views agree.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => this.SopranoClass;
        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => this.BassClass;
        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => this.SopranoClass;
        IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => this.Soprano;
        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => this.SopranoClass;
        /// <summary>
        /// Bass is exposed as a concrete pitch, and BassClass is the class of that pitch as held by
        /// the base.
        /// </summary>
        IPitch<TEdo> IGetBass<IPitch<TEdo>, IPitchClass<TEdo>>.Bass => this.Bass;
        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => this.BassClass;
    }

    public class VoiceChordClassBxSxComparer<TEdo>: VoiceChordClassBxSxComparerBase<IVoiceChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Stateless apart from its overrides, so a single shared Instance is enough.
        /// </summary>
        public static readonly VoiceChordClassBxSxComparer<TEdo> Instance = new VoiceChordClassBxSxComparer<TEdo>();
        /// <summary>
        /// The base comparer orders chords using these pitch and pitch-class comparers for TEdo.
        /// </summary>
        protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;
    }
    
    public class VoiceChordClassBxSxEqualityComparer<TEdo>: VoiceChordClassBxSxEqualityComparerBase<IVoiceChordClassBxSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The shared equality comparer that IEquatable.Equals on the interface delegates to.
        /// </summary>
        public static readonly VoiceChordClassBxSxEqualityComparer<TEdo> Instance = new VoiceChordClassBxSxEqualityComparer<TEdo>();
        protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    }
    
}

/*
 * Defines spelled chord-class types over pitch and interval classes of an equal division, TEdo.
 * One is a chord shape measured from an interval-class bass; another is a chord class that carries
 * a soprano pitch class. Each type has singleton ordering and equality comparers, which plug the
 * interval-class or pitch-class comparers into generic base classes. The chord interface routes
 * its CompareTo and Equals through those singletons. Its Transpose and SetBass return new chord
 * objects and leave the original unchanged.
 */
global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Text;
global using Dalrirex;
global using Dalrirex.Common;
global using Dalrirex.Continuous;
global using Dalrirex.Core;
global using Dalrirex.Enharmonic;
global using Dalrirex.Generic;
global using Dalrirex.Infra;
global using Dalrirex.Spelling;
global using Op = Dalrirex.Continuous.Op;
namespace Dalrirex.Spelled
{
    /// <summary>
    /// A chord shape whose tones and bass are interval classes. Ordering and equality of its
    /// members come from the interval-class comparer singletons.
    /// </summary>
    public class VoiceChordClassRShapeB<TEdo> : VoiceChordClassShapeBase<IIntervalClass<TEdo>>, IVoiceChordClassRShapeB<TEdo>
        where TEdo : IEdo<TEdo>
    {
        public static IVoiceChordClassRShapeB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
            => new VoiceChordClassRShapeB<TEdo>(tones, bass);
        /// <summary>
        /// The tones go to the base constructor and are also passed to
        /// GetAndValidateEquivalenceRatio, whose result is kept in EquivalenceRatio.
        /// </summary>
        private VoiceChordClassRShapeB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
            : base(tones, bass) => EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
        public Fraction EquivalenceRatio { get; }
        /// <summary>
        /// Both explicit IntervalToBass implementations return the same base value, so each
        /// interface view gives the same bass interval.
        /// </summary>
        IIntervalClass<TEdo> IVoiceChordClassRShapeB<TEdo>.IntervalToBass => base.IntervalToBass;
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => base.IntervalToBass;
    }
    /// <summary>
    /// Orders shapes by giving the generic base the interval-class comparer as its element
    /// comparer.
    /// </summary>
    public class VoiceChordClassShapeBComparer<TEdo> : VoiceChordClassShapeBComparerBase<IVoiceChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public VoiceChordClassShapeBComparer() { }
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
        /// <summary>
        /// Shared instance used by callers instead of building a new comparer each time.
        /// </summary>
        public static readonly VoiceChordClassShapeBComparer<TEdo> Instance = new VoiceChordClassShapeBComparer<TEdo>();
    }
    /// <summary>
    /// Shape equality needs an equality comparer and an ordering comparer for interval classes, and
    /// this class supplies both.
    /// </summary>
    public class VoiceChordClassShapeBEqualityComparer<TEdo> : VoiceChordClassShapeBEqualityComparerBase<IVoiceChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public VoiceChordClassShapeBEqualityComparer() { }
        protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
        public static readonly VoiceChordClassShapeBEqualityComparer<TEdo> Instance = new VoiceChordClassShapeBEqualityComparer<TEdo>();
    }
    public interface IVoiceChordClassS<TEdo>
        : Enharmonic.IVoiceChordClassS<TEdo>, IVoiceChordClass<TEdo>, IChordClassS<TEdo>,
          Common.IVoiceChordClassS<IPitchClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IVoiceChordClassS<TEdo>>,
          IComparable<IVoiceChordClassS<TEdo>>, IEquatable<IVoiceChordClassS<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Reads the soprano through the IGetSopranoClass view. VoiceChordClassS implements this
        /// member explicitly with the base value.
        /// </summary>
        new IPitchClass<TEdo> SopranoClass => ((IGetSopranoClass<IPitchClass<TEdo>>)this).SopranoClass;
        /// <summary>
        /// Forwards the generic ITransposable call to the typed Transpose below, so both return an
        /// IVoiceChordClassS.
        /// </summary>
        IVoiceChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassS<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
            => Transpose(interval);
        /// <summary>
        /// Shifts every tone class and the soprano by the same interval, so the soprano keeps its
        /// place relative to the tones.
        /// </summary>
        IVoiceChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => new VoiceChordClassS<TEdo>(
                ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
                SopranoClass.Transpose(interval));
        /// <summary>
        /// Keeps the tone classes and soprano and adds the given bass, which gives a chord carrying
        /// both bass and soprano.
        /// </summary>
        IVoiceChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass)
            => VoiceChordClassBS<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, SopranoClass);
        /// <summary>
        /// Ordering is handed to the shared comparer, so CompareTo and VoiceChordClassSComparer
        /// always agree.
        /// </summary>
        int IComparable<IVoiceChordClassS<TEdo>>.CompareTo(IVoiceChordClassS<TEdo> other)
            => VoiceChordClassSComparer<TEdo>.Instance.Compare(this, other);
        /// <summary>
        /// Equality likewise uses the shared equality comparer, so it stays consistent with it.
        /// </summary>
        bool IEquatable<IVoiceChordClassS<TEdo>>.Equals(IVoiceChordClassS<TEdo> other)
            => VoiceChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    public class VoiceChordClassS<TEdo>
        : VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassS<TEdo>
        where TEdo : IEdo<TEdo>
    {
        public static IVoiceChordClassS<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> sopranoClass)
            => new VoiceChordClassS<TEdo>(tones, sopranoClass);
        /// <summary>
        /// Only the tones and the soprano class are given to the base. The two middle arguments are
        /// null, and the tones also feed the EquivalenceRatio computation.
        /// </summary>
        public VoiceChordClassS(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> sopranoClass)
            : base(tones, null, null, sopranoClass) => EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
        public Fraction EquivalenceRatio { get; }
        /// <summary>
        /// These three explicit implementations return the base soprano, so every interface view
        /// reports the same pitch class.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => base.SopranoClass;
        IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
        IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;
    }
    public class VoiceChordClassSComparer<TEdo> : VoiceChordClassSComparerBase<IVoiceChordClassS<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public VoiceChordClassSComparer() { }
        /// <summary>
        /// Pitch classes are ordered by PitchClassComparer, which the base uses to compare chords.
        /// </summary>
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
        public static readonly VoiceChordClassSComparer<TEdo> Instance = new VoiceChordClassSComparer<TEdo>();
    }
    public class VoiceChordClassSEqualityComparer<TEdo>
        : VoiceChordClassSEqualityComparerBase<IVoiceChordClassS<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public VoiceChordClassSEqualityComparer() { }
        /// <summary>
        /// The base decides equality by matching pitch classes with this comparer.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        public static readonly VoiceChordClassSEqualityComparer<TEdo> Instance = new VoiceChordClassSEqualityComparer<TEdo>();
    }
}

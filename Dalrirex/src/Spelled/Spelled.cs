/*
 * Defines a spelled chord class that has a root, the ordering and equality comparers for it, and
 * an interface for chords that carry both a root and a bass. VoiceChordClassR passes its tones and
 * root to a shared base class, hands that base the spelled pitch-class and interval-class
 * comparers, and computes an equivalence ratio from the tones when it is built. The two comparer
 * classes each plug a spelled pitch comparer into a common base comparer and expose a shared
 * instance. The root-and-bass interface rebuilds chords through VoiceChordClassRB.New instead of
 * changing them, and sends CompareTo and Equals to the shared comparers.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    /// <summary>
    /// A chord class with a root, built from spelled pitch classes in the given tuning.
    /// </summary>
    public class VoiceChordClassR<TEdo>
        : 
        Common.VoiceChordClassBase
        <
            IPitchClass<TEdo>, IIntervalClass<TEdo>
        >
        , IVoiceChordClassR<TEdo> 
        where TEdo : IEdo<TEdo> 
    {
        /// <summary>
        /// These overrides tie the base class's tone equality, interval equality and tone ordering
        /// to the spelled comparers.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
        public Fraction EquivalenceRatio { get; }
        /// <summary>
        /// The constructor is private, so this factory is the only way to build one, and callers
        /// get back the interface type.
        /// </summary>
        public static IVoiceChordClassR<TEdo> New
        (
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> root
        )
        {
            return new VoiceChordClassR<TEdo>(tones, root);
        }
        /// <summary>
        /// The base receives null for its last two arguments.
        /// </summary>
        private VoiceChordClassR
        (
            IEnumerable<IPitchClass<TEdo>> tones,
            IPitchClass<TEdo> root
        )
            : base(tones, root, null, null)
        {
            // The ratio is worked out from the raw tones argument after the base constructor has
            // run, so the sequence is read once by the base and again here.
            EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }
        /// <summary>
        /// Each explicit interface member below forwards to the inherited Root, Intervals or
        /// ContainsInterval, so every interface view reports the same values.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassR<TEdo>.Root => Root;
        IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => this.Intervals;
        IReadOnlyCollection<IIntervalClass<TEdo>> Common.IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
        bool Common.IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ContainsInterval(intervalClass);
        IPitchClass<TEdo> Common.IGetRoot<IPitchClass<TEdo>>.Root => Root;
    }

    public class VoiceChordClassRComparer<TEdo>
        :
        Common.VoiceChordClassRComparerBase
        <
            IVoiceChordClassR<TEdo>, IPitchClass<TEdo>
        >
        where TEdo : IEdo<TEdo> 
    {
        /// <summary>
        /// One shared comparer per tuning type, so callers need not allocate their own.
        /// </summary>
        public static readonly VoiceChordClassRComparer<TEdo> Instance = new();
        /// <summary>
        /// The base comparer uses this pitch-class ordering when it compares chords.
        /// </summary>
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
        public VoiceChordClassRComparer() { }
    }
    public class VoiceChordClassREqualityComparer<TEdo>
        :
        Common.VoiceChordClassREqualityComparerBase
        <
            IVoiceChordClassR<TEdo>, IPitchClass<TEdo>
        >
        where TEdo : IEdo<TEdo> 
    {
        public static readonly VoiceChordClassREqualityComparer<TEdo> Instance = new();
        /// <summary>
        /// The base equality comparer uses this to compare pitch classes.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
        public VoiceChordClassREqualityComparer() { }
    }

    public interface IVoiceChordClassRB<TEdo>
        : Enharmonic.IVoiceChordClassRB<TEdo>
        , IVoiceChordClassR<TEdo>
        , IVoiceChordClassB<TEdo>
        , IChordClassRB<TEdo>
        , Common.IVoiceChordClassRB<IPitchClass<TEdo>>
        , Common.IGetBassClass<IPitchClass<TEdo>>
        , Common.IGetIntervalToBass<IIntervalClass<TEdo>>
        , Common.ITransposable<IIntervalClass<TEdo>, IVoiceChordClassRB<TEdo>>
        , IComparable<IVoiceChordClassRB<TEdo>>
        , IEquatable<IVoiceChordClassRB<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Hides the inherited BassClass and reads it through the common bass interface.
        /// </summary>
        new IPitchClass<TEdo> BassClass => ((Common.IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

        /// <summary>
        /// Moves every tone, the bass and the root by the same interval and builds a new chord,
        /// leaving this one unchanged.
        /// </summary>
        new IVoiceChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => VoiceChordClassRB<TEdo>.New
            (
                ((IVoiceChordClass<TEdo>)this).ToneClasses
                    .Select(p => p.Transpose(interval)),
                BassClass.Transpose(interval),
                ((IVoiceChordClassR<TEdo>)this).Root.Transpose(interval)
            );
        /// <summary>
        /// Keeps the tones and the bass and swaps only the root.
        /// </summary>
        new IVoiceChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root)
            => VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, root);
        /// <summary>
        /// Keeps the tones and the root and swaps only the bass.
        /// </summary>
        new IVoiceChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass)
            => VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, ((IVoiceChordClassR<TEdo>)this).Root);

        /// <summary>
        /// Sends the generic transpose call to the typed Transpose above.
        /// </summary>
        IVoiceChordClassRB<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IVoiceChordClassRB<TEdo>>.Transpose
        (
            IIntervalClass<TEdo> interval
        ) => Transpose(interval);

        /// <summary>
        /// Sends the comparison to the shared comparer, including when other is null.
        /// </summary>
        int IComparable<IVoiceChordClassRB<TEdo>>.CompareTo(IVoiceChordClassRB<TEdo>? other)
            => VoiceChordClassRBComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IVoiceChordClassRB<TEdo>>.Equals(IVoiceChordClassRB<TEdo>? other)
            => VoiceChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

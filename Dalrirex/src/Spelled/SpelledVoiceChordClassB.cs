/*
 * Holds the spelled voice chord class that has a bass but no root or soprano. The interface gives
 * defaults that rebuild a chord from ToneClasses and BassClass. Transpose keeps this shape, while
 * SetRoot and SetSoprano return the root-bass or bass-soprano variants. VoiceChordClassB stores
 * tones and bass through the shared Common base. It hands that base the spelled pitch-class and
 * interval-class comparers and works out an equivalence ratio from the tones. The two comparer
 * classes supply pitch-class comparison to generic bases as singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Spelling;

using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordClassB<TEdo>
    : Enharmonic.IVoiceChordClassB<TEdo>, IVoiceChordClass<TEdo>, IChordClassB<TEdo>,
      Common.IVoiceChordClassB<IPitchClass<TEdo>>,
      ITransposable<IIntervalClass<TEdo>, IVoiceChordClassB<TEdo>>,
      IComparable<IVoiceChordClassB<TEdo>>, IEquatable<IVoiceChordClassB<TEdo>>
	where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Reads the bass through the IGetBassClass view, so whatever an implementer returns there
        /// is what this property reports.
        /// </summary>
        new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

        IVoiceChordClassB<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassB<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
            => Transpose(interval);

        /// <summary>
        /// The bass is transposed on its own as well as with the tones, so it moves by the same
        /// interval class as every tone.
        /// </summary>
        new IVoiceChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => VoiceChordClassB<TEdo>.New(
                ((IVoiceChordClass<TEdo>)this).ToneClasses
                    .Select(p => p.Transpose(interval)),
                BassClass.Transpose(interval));

        /// <summary>
        /// Adding a root changes the result type to the root-bass variant; the current tones and
        /// bass carry over unchanged.
        /// </summary>
        new IVoiceChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root)
            => VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, root);

        new IVoiceChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> sopranoClass)
            => VoiceChordClassBS<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, sopranoClass);

        int IComparable<IVoiceChordClassB<TEdo>>.CompareTo(IVoiceChordClassB<TEdo> other)
            => VoiceChordClassBComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IVoiceChordClassB<TEdo>>.Equals(IVoiceChordClassB<TEdo> other)
            => VoiceChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }

    public class VoiceChordClassB<TEdo>
    : Common.VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassB<TEdo>
	where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// These three overrides give the generic base the spelled pitch-class and interval-class
        /// comparison rules in place of its own.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

        public Fraction EquivalenceRatio { get; }

        public static IVoiceChordClassB<TEdo> New(
	    IEnumerable<IPitchClass<TEdo>> tones,
	    IPitchClass<TEdo> bassClass)
	    => new VoiceChordClassB<TEdo>( tones, bassClass);

	/// <summary>
	/// The constructor is private, so instances come only from New.
	/// </summary>
	private VoiceChordClassB(
	    IEnumerable<IPitchClass<TEdo>> tones,
	    IPitchClass<TEdo> bassClass)
	    : base(tones, null, bassClass, null)
	{
	    // Worked out from the same tones sequence that the base constructor receives.
	    EquivalenceRatio
		= Continuous.Op.GetAndValidateEquivalenceRatio(tones);
	}

        /// <summary>
        /// Each interface view of BassClass maps onto the one inherited property. The interface
        /// default above reads through IGetBassClass, so that mapping is what finally supplies its
        /// value.
        /// </summary>
        IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;

        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;

        IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
    }

    public class VoiceChordClassBComparer<TEdo>
        : VoiceChordClassBComparerBase<IVoiceChordClassB<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// A single shared instance is used by the interface's CompareTo, and this class adds only
        /// the pitch-class comparer.
        /// </summary>
        public static readonly VoiceChordClassBComparer<TEdo> Instance = new();

        protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
    }

    public class VoiceChordClassBEqualityComparer<TEdo>
        : VoiceChordClassBEqualityComparerBase<IVoiceChordClassB<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// A single shared instance is used by the interface's Equals, and pitch classes are
        /// matched with the spelled pitch-class equality comparer.
        /// </summary>
        public static readonly VoiceChordClassBEqualityComparer<TEdo> Instance = new();

        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    }
}

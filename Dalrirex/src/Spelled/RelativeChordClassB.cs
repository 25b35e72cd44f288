/*
 * Defines a spelled relative chord class that carries a bass, together with its immutable
 * implementation and singleton comparers. The interface's default methods build new instances
 * through RelativeChordClassB<TEdo>.New rather than changing the current one, and SetRoot moves up
 * to a root-and-bass class. The class keeps its tones and bass in Common.ChordClassBase and works
 * out an equivalence ratio when it is built. The two comparer classes plug interval-class
 * comparers into shared base logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
	/// <summary>
	/// Immutable bass class.
	/// </summary>
	public interface IRelativeChordClassB<TEdo>
		: Enharmonic.IRelativeChordClassB<TEdo>
		, Spelling.IRelativeChordClassB
		, IRelativeChordClass<TEdo>
		, Common.IChordClassB<IIntervalClass<TEdo>>
		, Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordClassB<TEdo>>
		, IComparable<IRelativeChordClassB<TEdo>>
		, IEquatable<IRelativeChordClassB<TEdo>>
		where TEdo : Core.IEdo<TEdo>
	{
		/// <summary>
		/// Reads through Common.IGetBassClass&lt;IIntervalClass&lt;TEdo&gt;&gt;, which the class
		/// implements explicitly as base.BassClass. The three members that follow expose that same
		/// value under the Continuous, Enharmonic and Spelling views.
		/// </summary>
		new IIntervalClass<TEdo> BassClass => ((Common.IGetBassClass<IIntervalClass<TEdo>>)this).BassClass;

		Continuous.IIntervalClass Common.IGetBassClass<Continuous.IIntervalClass>.BassClass => BassClass;

		Enharmonic.IIntervalClass<TEdo> Common.IGetBassClass<Enharmonic.IIntervalClass<TEdo>>.BassClass => BassClass;

		Spelling.IIntervalClass Common.IGetBassClass<Spelling.IIntervalClass>.BassClass => BassClass;

		IRelativeChordClassB<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordClassB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
		new IRelativeChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval)
			=> RelativeChordClassB<TEdo>.New(this.ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval));
		new IChordClassB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
			=> ChordClassB<TEdo>.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass));
		new IRelativeChordClassB<TEdo> RelativelyToBass() => RelativelyTo(BassClass);
		new IRelativeChordClassB<TEdo> RelativelyTo(IIntervalClass<TEdo> pitch)
			=> RelativeChordClassB<TEdo>.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass));

		/// <summary>
		/// Keeps the tones and the bass and adds a root, which yields the richer root-and-bass
		/// type.
		/// </summary>
		new IRelativeChordClassRB<TEdo> SetRoot(IIntervalClass<TEdo> root)
			=> RelativeChordClassRB<TEdo>.New(ToneClasses, BassClass, root);

		new IRelativeChordClassB<TEdo> SetBass(IIntervalClass<TEdo> bass)
			=> RelativeChordClassB<TEdo>.New(this.ToneClasses, bass);

		int IComparable<IRelativeChordClassB<TEdo>>.CompareTo(IRelativeChordClassB<TEdo> other)
			=> RelativeChordClassBComparer<TEdo>.Instance.Compare(this, other);

		bool IEquatable<IRelativeChordClassB<TEdo>>.Equals(IRelativeChordClassB<TEdo> other)
			=> RelativeChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
	}

	/// <summary>
	/// Immutable bass class.
	/// </summary>
	public class RelativeChordClassB<TEdo>
		: Common.ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>
		, IRelativeChordClassB<TEdo>
		where TEdo : Core.IEdo<TEdo>
	{
		public static IRelativeChordClassB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass) => new RelativeChordClassB<TEdo>(tones, bass);

		/// <summary>
		/// Tones of a relative chord class are interval classes themselves, so tone equality and
		/// interval equality use the same comparer.
		/// </summary>
		protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
		protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
		protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

		/// <summary>
		/// Taken from the tones alone, not from the bass, and set once in the constructor.
		/// </summary>
		public Fraction EquivalenceRatio { get; }

		/// <summary>
		/// Private, so New is the only way to create one. The null arguments fill base slots that
		/// this type does not carry. The tones are read both by the base constructor and by the
		/// ratio computation, so a lazy Select sequence like those passed by the interface methods
		/// is enumerated twice.
		/// </summary>
		private RelativeChordClassB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
			: base(tones, null, bass, null)
		{
			EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
		}

		/// <summary>
		/// Both explicit implementations return the value stored by the base class, and the
		/// interface's BassClass reads from them.
		/// </summary>
		IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => base.BassClass;
		IIntervalClass<TEdo> Common.IGetBassClass<IIntervalClass<TEdo>>.BassClass => base.BassClass;
	}

	public class RelativeChordClassBComparer<TEdo>
		: Common.ChordClassBComparerBase<IRelativeChordClassB<TEdo>, IIntervalClass<TEdo>>
		where TEdo : Core.IEdo<TEdo>
	{
		/// <summary>
		/// A single shared instance, used by CompareTo in the interface.
		/// </summary>
		public static readonly RelativeChordClassBComparer<TEdo> Instance = new();
		protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
	}

	public class RelativeChordClassBEqualityComparer<TEdo>
		: Common.ChordClassBEqualityComparerBase<IRelativeChordClassB<TEdo>, IIntervalClass<TEdo>>
		where TEdo : Core.IEdo<TEdo>
	{
		public static readonly RelativeChordClassBEqualityComparer<TEdo> Instance = new();
		/// <summary>
		/// The equality comparer is given both an equality comparer and an ordering comparer for
		/// interval classes, matching what its base class requires.
		/// </summary>
		protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
		protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
	}
}

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using static Dalrirex.Continuous.Op;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Enharmonic;

/// <summary>
/// A set of pitch classes with a soprano class. Transposing and relativizing move the soprano
/// together with the tones.
/// </summary>
public interface IChordClassS<TEdo>
	:
	Continuous.IChordClassS,
	IChordClass<TEdo>,
	Common.IChordClassS<IPitchClass<TEdo>>,
	IGetSopranoClass<IPitchClass<TEdo>>,
	ITransposable<IIntervalClass<TEdo>, IChordClassS<TEdo>>,
	IComparable<IChordClassS<TEdo>>,
	IEquatable<IChordClassS<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// The untyped soprano view forwards to the typed one, so both return the same pitch class.
	/// </summary>
	Continuous.IPitchClass Common.IGetSopranoClass<Continuous.IPitchClass>.SopranoClass => SopranoClass;

	/// <summary>
	/// Typed access without a cast. It forwards to the IGetSopranoClass member implemented by the
	/// class.
	/// </summary>
	new IPitchClass<TEdo> SopranoClass
		=> ((IGetSopranoClass<IPitchClass<TEdo>>)this).SopranoClass;

	// explicit interface members

	IChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassS<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
		=> Transpose(interval);


	/// <summary>
	/// The soprano is shifted by the same interval as the tones, so it stays in the same position
	/// among them.
	/// </summary>
	new IChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval)
		=> new ChordClassS<TEdo>(
			from p in ToneClasses
			select p.Transpose(interval),
			SopranoClass.Transpose(interval));


	/// <summary>
	/// Uses the soprano itself as reference, so the soprano's relative interval is the one from the
	/// soprano to itself.
	/// </summary>
	new IRelativeChordClassS<TEdo> RelativelyToSoprano()
		=> RelativelyTo(SopranoClass);


	/// <summary>
	/// Tones and soprano are measured from the same reference pitch.
	/// </summary>
	new IRelativeChordClassS<TEdo> RelativelyTo(IPitchClass<TEdo> pitch)
		=> RelativeChordClassS<TEdo>.New(
			from tone in ToneClasses
			select pitch.GetIntervalTo(tone),
			pitch.GetIntervalTo(SopranoClass));


	/// <summary>
	/// The soprano is kept unchanged. The bass is not checked against the tones here.
	/// </summary>
	new IChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass)
		=> ChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);

	/// <summary>
	/// Ordering and equality use the shared singletons to keep them consistent.
	/// </summary>
	int IComparable<IChordClassS<TEdo>>.CompareTo(IChordClassS<TEdo>? other)
		=> ChordClassSComparer<TEdo>.Instance.Compare(this, other);

	bool IEquatable<IChordClassS<TEdo>>.Equals(IChordClassS<TEdo>? other)
		=> ChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
}


/// <summary>
/// Represents a chord as a set of pitch classes, along with a soprano pitch class.
/// e.g The tones can be like { p0 = 0E13, p1 = 7E13, p2 = 16E13 } 
/// And the soprano is like p3 = 0E13
/// Structural equality of set of tones and soprano class.
/// Member lists can never be null in this class, because
/// a chord that contains no tones is not possible.
/// </summary>
public class ChordClassS<TEdo>
	:
	ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
	IChordClassS<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer
		=> PitchClassEqualityComparer<TEdo>.Instance;

	protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer
		=> IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IPitchClass<TEdo>> Comparer
		=> PitchClassComparer<TEdo>.Instance;

	public static IChordClassS<TEdo> New(
		IEnumerable<IPitchClass<TEdo>> tones,
		IPitchClass<TEdo> soprano)
		=> new ChordClassS<TEdo>(tones, soprano);


	/// <summary>
	/// The soprano is passed by name into the base constructor. The ratio is validated from tones
	/// alone, so the soprano is not part of that check.
	/// </summary>
	public ChordClassS(
		IEnumerable<IPitchClass<TEdo>> tones,
		IPitchClass<TEdo> soprano)
		:
		base(tones, soprano: soprano)
		=> EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

	// explicit interface members

	IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;

	/// <summary>
	/// Both explicit soprano members return the base value, so every view agrees.
	/// </summary>
	IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;

	public Infra.Fraction EquivalenceRatio { get; }
}

/// <summary>
/// A class for comparing two <see cref="IChordClassS{TEdo}"/> instances.
/// </summary>
public class ChordClassSComparer<TEdo>
	: ChordClassSComparerBase<IChordClassS<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Shared stateless instance. It orders by pitch class through PitchClassComparer.
	/// </summary>
	public static readonly ChordClassSComparer<TEdo> Instance = new();

	protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

/// <summary>
/// A class for equality comparison of <see cref="IChordClassS{TEdo}"/> instances.
/// </summary>
public class ChordClassSEqualityComparer<TEdo>
	: ChordClassSEqualityComparerBase<IChordClassS<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassSEqualityComparer<TEdo> Instance = new();

	protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer
		=> PitchClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

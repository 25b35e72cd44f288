using Dalrirex.Common;
using static Dalrirex.Continuous.Op;
using Dalrirex.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Enharmonic;

/// <summary>
/// A chord shape with a bass interval. Overrides of the base members also carry IntervalToBass
/// through each operation.
/// </summary>
public interface IChordClassRShapeB<TEdo>
	:
	IChordClassRShape<TEdo>,
	IChordClassShapeB<IIntervalClass<TEdo>>,
	IComparable<IChordClassRShapeB<TEdo>>,
	IEquatable<IChordClassRShapeB<TEdo>>
	where TEdo : IEdo<TEdo>
{

	/// <summary>
	/// The bass is placed with the same root as the tones, so it stays at the same offset from
	/// them.
	/// </summary>
	new IChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
		=> ChordClassRB<TEdo>.New(
			from i in Intervals
			select root.Transpose(i),
			root.Transpose(IntervalToBass),
			root);


	/// <summary>
	/// The bass is placed on root in the same way as the tones.
	/// </summary>
	new IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
		=> RelativeChordClassRB<TEdo>.New(
			from i in Intervals
			select root.Transpose(i),
			root.Transpose(IntervalToBass),
			root);


	/// <summary>
	/// Replaces the bass and keeps the tones. The result stays a bass shape, not a plain shape.
	/// </summary>
	new IChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
		=> ChordClassRShapeB<TEdo>.New(Intervals, bass);


	/// <summary>
	/// The bass is shifted together with the tones. Otherwise the result would no longer have the
	/// same bass offset.
	/// </summary>
	new IChordClassRShapeB<TEdo> Transpose(IIntervalClass<TEdo> interval)
		=> ChordClassRShapeB<TEdo>.New(
			from i in Intervals
			select i.Add(interval),
			IntervalToBass.Transpose(interval));

	/// <summary>
	/// Unlike the plain-shape search, the bass fixes the only possible candidate: the interval from
	/// this bass to other's bass.
	/// </summary>
	bool TryGetTranspositionTo(
		IChordClassRShapeB<TEdo> other,
		out IIntervalClass<TEdo>? transposition)
	{
		var candidate = IntervalToBass.GetIntervalTo(other.IntervalToBass);
		var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
		// The sizes must match, and every member shifted by that one candidate must be found in
		// other.
		var matched = Intervals.Count == other.Intervals.Count
			&& Intervals.All(i => other.Intervals
			.Contains(i.Transpose(candidate), eqCmp));
		// Null exactly when there is no match.
		transposition = matched ? candidate : null;
		return matched;
	}

	
	// explicit interface members
	int IComparable<IChordClassRShapeB<TEdo>>.CompareTo(IChordClassRShapeB<TEdo>? other)
		=> ChordClassRShapeBComparer<TEdo>.Instance.Compare(this, other);


	bool IEquatable<IChordClassRShapeB<TEdo>>.Equals(IChordClassRShapeB<TEdo>? other)
		=> ChordClassRShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);

	/// <summary>
	/// Tries shifting by the reverse of each member and keeps the smallest result under the
	/// plain-shape comparer. The second item is the member that produced it. Stable OrderBy keeps
	/// the earliest member on ties.
	/// </summary>
	new (IChordClassRShapeB<TEdo>, IIntervalClass<TEdo>) GetRootlessRepresentative()
		=> (from i in Intervals
			select (Transpose(i.Reverse()), i))
			.OrderBy(t => t.Item1, ChordClassRShapeComparer<TEdo>.Instance)
			.First();
}

/// <summary> A chord shape. A set of pitch intervals; that is, a set of pitchclasses offset from a root.
/// e.g. 12, 12 | 0, 7, 16 case does happen
/// E.g. CMaj can exist here, but the root is not defined.
/// Use <see cref="IChordClassRB{TEdo}"/> for that.
/// Structural equality of set of tones. Member lists can never be null in this class, because
/// a chord that contains no tones is not possible.
/// </summary>
public class ChordClassRShapeB<TEdo> :
	ChordClassShapeBase<IIntervalClass<TEdo>>,
	IChordClassRShapeB<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer
		=> IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IIntervalClass<TEdo>> Comparer
		=> IntervalClassComparer<TEdo>.Instance;

	public static IChordClassRShapeB<TEdo> New(
		IEnumerable<IIntervalClass<TEdo>> tones,
		IIntervalClass<TEdo> bass)
		=> new ChordClassRShapeB<TEdo>(tones, bass);

	/// <summary>
	/// As in the plain shape, tones is read by both the base constructor and the ratio check.
	/// </summary>
	private ChordClassRShapeB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
		:
		base(tones, bass)
		=> EquivalenceRatio = GetAndValidateEquivalenceRatio(tones);

	/// <summary>
	/// Explicit forwarding so that the interface's IntervalToBass resolves to the value stored in
	/// the base class.
	/// </summary>
	IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => base.IntervalToBass;

	public Infra.Fraction EquivalenceRatio { get; }
}

/// <summary>
/// A class for comparing two <see cref="IChordClassRShapeB{TEdo}"/> instances.
/// </summary>
public class ChordClassRShapeBComparer<TEdo>
	: ChordClassShapeBComparerBase<IChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassRShapeBComparer<TEdo> Instance = new();

	protected override IComparer<IIntervalClass<TEdo>> _pitchComparer
		=> IntervalClassComparer<TEdo>.Instance;
}

/// <summary>
/// A class for equality comparison of <see cref="IChordClassRShapeB{TEdo}"/> instances.
/// </summary>
public class ChordClassRShapeBEqualityComparer<TEdo>
	: ChordClassShapeBEqualityComparerBase<IChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassRShapeBEqualityComparer<TEdo> Instance = new();

	protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer
		=> IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IIntervalClass<TEdo>> _intervalComparer
		=> IntervalClassComparer<TEdo>.Instance;
}

using Dalrirex.Common;
using Dalrirex.Continuous;
using static Dalrirex.Continuous.Op;
using Dalrirex.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dalrirex.Enharmonic;

/// <summary>
/// A chord shape over interval classes. Ordering and equality both go through the shared comparer
/// singletons, so sorting and Equals agree on one rule.
/// </summary>
public interface IChordClassRShape<TEdo>
	:
	IChordClassShape<IIntervalClass<TEdo>>,
	IComparable<IChordClassRShape<TEdo>>,
	IEquatable<IChordClassRShape<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Re-exposes the inherited Intervals under this interface so callers need no cast. It only
	/// forwards, so both views return the same collection.
	/// </summary>
	new IReadOnlyCollection<IIntervalClass<TEdo>> Intervals
		=> ((IChordClassShape<IIntervalClass<TEdo>>)this).Intervals;

	/// <summary>
	/// Each interval is applied to root as an offset, giving concrete pitch classes. Root is also
	/// passed on, so the result keeps it as its root.
	/// </summary>
	IChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
		=> ChordClassR<TEdo>.New(
			from i in Intervals
			select root.Transpose(i),
			root);

	/// <summary>
	/// Each interval is applied to root as an offset, as in AbsolutelyFrom. Passing root on lets the
	/// result be placed again later.
	/// </summary>
	IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
		=> RelativeChordClassR<TEdo>.New(
			from i in Intervals
			select root.Transpose(i),
			root);

	/// <summary>
	/// The bass is taken as given; it is not checked here to be one of Intervals.
	/// </summary>
	IChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
		=> ChordClassRShapeB<TEdo>.New(Intervals, bass);

	/// <summary>
	/// Every member is shifted by the same interval, so the spacing inside the shape is kept.
	/// </summary>
	IChordClassRShape<TEdo> Transpose(IIntervalClass<TEdo> interval)
		=> ChordClassRShape<TEdo>.New(
			from i in Intervals
			select i.Add(interval));

	bool TryGetTranspositionTo(
		IChordClassRShape<TEdo> other,
		[MaybeNullWhen(false)] out IIntervalClass<TEdo> transposition)
	{
		// Assigned first so every false return leaves the out value null, as MaybeNullWhen(false)
		// promises.
		transposition = null;
		// Shapes of different sizes can never be transpositions of each other, so this skips the
		// search.
		if (Intervals.Count != other.Intervals.Count)
			return false;
		var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
		// Any transposition must carry this first interval onto some member of other. Only those
		// candidates are tried, at most one per member of other.
		var root = Intervals.First();
		foreach (var interval in
			from root_ in other.Intervals
			select root.GetIntervalTo(root_))
		{
			// Containment is tested with the interval-class comparer, not reference equality.
			// Equal sizes and every mapped member found in other means the sets match.
			if (Intervals.All(i => other.Intervals.Contains(
				i.Transpose(interval), eqCmp)))
			{
				// The first candidate that works is returned. If the shape is symmetric, several
				// would work, and the order of other.Intervals decides which one is returned.
				transposition = interval;
				return true;
			}
		}
		return false;
	}


	(IChordClassRShape<TEdo>, IIntervalClass<TEdo>) GetRootlessRepresentative()
		=> (from i in Intervals
			select (Transpose(i.Reverse()), i))
			.OrderBy(t => t.Item1, ChordClassRShapeComparer<TEdo>.Instance)
			.First();


	// explicit interface members
	int IComparable<IChordClassRShape<TEdo>>.CompareTo(IChordClassRShape<TEdo>? other)
		=> ChordClassRShapeComparer<TEdo>.Instance.Compare(this, other);

	/// <summary>
	/// Delegates to the shared equality comparer so that IEquatable and the comparer cannot drift
	/// apart.
	/// </summary>
	bool IEquatable<IChordClassRShape<TEdo>>.Equals(IChordClassRShape<TEdo>? other)
		=> ChordClassRShapeEqualityComparer<TEdo>.Instance.Equals(this, other);

}

/// <summary> A chord shape. A set of pitch intervals; that is, a set of pitchclasses offset from a root.
/// e.g. 12, 12 | 0, 7, 16 case does happen
/// E.g. CMaj can exist here, but the root is not defined.
/// Use <see cref="IChordClassRB{TEdo}"/> for that.
/// Structural equality of set of tones. Member lists can never be null in this class, because
/// a chord that contains no tones is not possible.
/// </summary>
public class ChordClassRShape<TEdo>
	:
	ChordClassShapeBase<IIntervalClass<TEdo>>,
	IChordClassRShape<TEdo>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Members are deduplicated and matched by interval class.
	/// </summary>
	protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer
		=> IntervalClassEqualityComparer<TEdo>.Instance;

	/// <summary>
	/// Sets the order used for this shape's members.
	/// </summary>
	protected override IComparer<IIntervalClass<TEdo>> Comparer
		=> IntervalClassComparer<TEdo>.Instance;

	public static IChordClassRShape<TEdo> New(
		IEnumerable<IIntervalClass<TEdo>> tones)
		=> new ChordClassRShape<TEdo>(tones);

	/// <summary>
	/// The base constructor and the ratio check both read tones. A lazy sequence is therefore
	/// enumerated more than once.
	/// </summary>
	private ChordClassRShape(IEnumerable<IIntervalClass<TEdo>> tones)
		:
		base(tones)
		=> EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);


	/// <summary>
	/// Taken from the tones when the shape is built, and fixed after that.
	/// </summary>
	public Infra.Fraction EquivalenceRatio { get; }
}

/// <summary>
/// A class for comparing two <see cref="IChordClassRShape{TEdo}"/> instances.
/// </summary>
public class ChordClassRShapeComparer<TEdo>
	: ChordClassShapeComparerBase<IChordClassRShape<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Shared stateless instance, used for ordering and for choosing the rootless representative.
	/// </summary>
	public static readonly ChordClassRShapeComparer<TEdo> Instance = new();

	protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

/// <summary>
/// A class for equality comparison of <see cref="IChordClassRShape{TEdo}"/> instances.
/// </summary>
public class ChordClassRShapeEqualityComparer<TEdo>
	: ChordClassShapeEqualityComparerBase<IChordClassRShape<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassRShapeEqualityComparer<TEdo> Instance = new();

	protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer
		=> IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IIntervalClass<TEdo>> _intervalComparer
		=> IntervalClassComparer<TEdo>.Instance;
}

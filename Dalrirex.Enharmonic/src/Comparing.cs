/*
 * Provides ordering and equality comparers for interval classes, intervals, pitch classes and
 * pitches, each exposed as a shared static Instance. Class types are compared by their conformed
 * enharmonic value, while plain intervals and pitches use their enharmonic value, so any two items
 * sharing that value count as equal whatever else differs. Every Compare puts null before any
 * non-null item. Every Equals treats two nulls as equal and exactly one null as unequal. The
 * equality comparers hash the same value they compare, which keeps them consistent as dictionary
 * or set keys.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class IntervalClassComparer<TEdo>
	: IComparer<IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly IntervalClassComparer<TEdo>
	Instance
		= new();

	/// <summary>
	/// The null checks run first, so the ! dereferences below are reached only with two non-null
	/// arguments; for example Compare(null, p) gives -1 and Compare(p, null) gives 1.
	/// </summary>
	public int Compare(IIntervalClass<TEdo>? x, IIntervalClass<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return 0;
		if (xIsNull && !yIsNull) return -1;
		if (!xIsNull && yIsNull) return 1;
		// The sign follows CompareTo on the conformed values, so distinct objects with equal
		// conformed values tie at 0.
		return x!.ConformedEnharmonicValue
			.CompareTo(y!.ConformedEnharmonicValue);
	}
}

public class IntervalComparer<TEdo>
	: IComparer<IInterval<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly IntervalComparer<TEdo>
	Instance
		= new();

	public int Compare(IInterval<TEdo>? x, IInterval<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return 0;
		if (xIsNull && !yIsNull) return -1;
		if (!xIsNull && yIsNull) return 1;
		// Uses the unconformed EnharmonicValue, unlike the interval class comparer above.
		return x!.EnharmonicValue
			.CompareTo(y!.EnharmonicValue);
	}
}

public class PitchClassComparer<TEdo>
	: IComparer<IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly PitchClassComparer<TEdo>
	Instance
		= new();

	public int Compare(IPitchClass<TEdo>? x, IPitchClass<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return 0;
		if (xIsNull && !yIsNull) return -1;
		if (!xIsNull && yIsNull) return 1;
		return x!.ConformedEnharmonicValue
			.CompareTo(y!.ConformedEnharmonicValue);
	}
}

public class PitchComparer<TEdo>
	: IComparer<IPitch<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly PitchComparer<TEdo>
	Instance
		= new();

	public int Compare(IPitch<TEdo>? x, IPitch<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return 0;
		if (xIsNull && !yIsNull) return -1;
		if (!xIsNull && yIsNull) return 1;
		return x!.EnharmonicValue
			.CompareTo(y!.EnharmonicValue);
	}
}

public class IntervalClassEqualityComparer<TEdo>
	: IEqualityComparer<IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly IntervalClassEqualityComparer<TEdo>
	Instance
		= new();

	public bool Equals(IIntervalClass<TEdo>? x, IIntervalClass<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return true;
		// Reached with exactly one null, because the both-null case has already returned true.
		if (xIsNull || yIsNull) return false;
		return x!.ConformedEnharmonicValue
			.Equals(y!.ConformedEnharmonicValue);
	}

	public int GetHashCode([DisallowNull] IIntervalClass<TEdo> obj)
	{
		// Hashes the same value that Equals compares, so items Equals treats as equal get equal
		// hash codes.
		return obj.ConformedEnharmonicValue.GetHashCode();
	}
}

public class IntervalEqualityComparer<TEdo>
	: IEqualityComparer<IInterval<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly IntervalEqualityComparer<TEdo>
	Instance
		= new();
		
	public bool Equals(IInterval<TEdo>? x, IInterval<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return true;
		if (xIsNull || yIsNull) return false;
		return x!.EnharmonicValue
			.Equals(y!.EnharmonicValue);
	}

	public int GetHashCode([DisallowNull] IInterval<TEdo> obj)
	{
		return obj.EnharmonicValue.GetHashCode();
	}
}

public class PitchClassEqualityComparer<TEdo>
	: IEqualityComparer<IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly 
		PitchClassEqualityComparer<TEdo>
	Instance
		= new();

	public bool Equals(IPitchClass<TEdo>? x, IPitchClass<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return true;
		if (xIsNull || yIsNull) return false;
		return x!.ConformedEnharmonicValue
			.Equals(y!.ConformedEnharmonicValue);
	}

	public int GetHashCode(
		[DisallowNull] IPitchClass<TEdo> obj)
	{
		return obj.ConformedEnharmonicValue.GetHashCode();
	}
}

public class PitchEqualityComparer<TEdo>
	: IEqualityComparer<IPitch<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly 
		PitchEqualityComparer<TEdo> Instance
	= new();

	public bool Equals(IPitch<TEdo>? x, IPitch<TEdo>? y)
	{
		var xIsNull = x == null;
		var yIsNull = y == null;
		if (xIsNull && yIsNull) return true;
		if (xIsNull || yIsNull) return false;
		return x!.EnharmonicValue
			.Equals(y!.EnharmonicValue);
	}

	public int GetHashCode([DisallowNull] IPitch<TEdo> obj)
	{
		// Matches Equals above by hashing EnharmonicValue, which keeps hash-based collections
		// consistent.
		return obj.EnharmonicValue.GetHashCode();
	}
}

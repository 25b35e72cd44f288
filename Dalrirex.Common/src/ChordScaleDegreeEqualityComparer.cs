/*
 * Decides whether two chord-scale degrees are the same by interval, tone and Function, using the
 * injected comparers for the generic parts. Hashes are built from the same three parts, so equal
 * degrees hash alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public class ChordScaleDegreeEqualityComparer<TIntv, TPtchCls>
	: IEqualityComparer<IChordScaleDegree<TIntv, TPtchCls>>
{
	private IEqualityComparer<TIntv> _intervalEqualityComparer { get; }
	private IEqualityComparer<TPtchCls> _toneClassEqualityComparer { get; }

	public ChordScaleDegreeEqualityComparer(IEqualityComparer<TIntv> intervalComparer, IEqualityComparer<TPtchCls> toneClassEqualityComparer)
	{
		_intervalEqualityComparer = intervalComparer;
		_toneClassEqualityComparer = toneClassEqualityComparer;
	}

	public bool Equals(IChordScaleDegree<TIntv, TPtchCls> x, IChordScaleDegree<TIntv, TPtchCls> y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		// Two nulls are equal; a single null falls through to false.
		if (xNull && yNull)
		{
			return true;
		}
		if (!xNull && !yNull)
		{
			// Interval is checked before tone, and Function is reached only when both match.
			if(_intervalEqualityComparer.Equals(x.Interval, y.Interval)
				&& _toneClassEqualityComparer.Equals(x.Tone, y.Tone))
			{
				return x.Function.Equals(y.Function);
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Hashes the same three parts Equals checks. obj must not be null, since its members are read
	/// directly.
	/// </summary>
	public int GetHashCode([DisallowNull] IChordScaleDegree<TIntv, TPtchCls> obj)
	{
		return HashCode.Combine(
			_intervalEqualityComparer.GetHashCode(obj.Interval),
			_toneClassEqualityComparer.GetHashCode(obj.Tone),
			obj.Function
		);
	}
}

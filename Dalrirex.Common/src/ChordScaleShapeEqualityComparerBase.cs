/*
 * Treats two shapes as equal when their Degrees match element by element, in the same order, under
 * the subclass's degree comparer. The hash folds in each degree's hash in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordScaleShapeEqualityComparerBase<TChrdScl, TIntv>
	: IEqualityComparer<TChrdScl>
	where TChrdScl : IChordScaleShape<TIntv>
{
	protected abstract IEqualityComparer<IChordScaleShapeDegree<TIntv>> _degreeEqualityComparer { get; }

	public bool Equals(TChrdScl x, TChrdScl y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		if (xNull && yNull)
		{
			return true;
		}
		return !xNull && !yNull
			&& x.Degrees.SequenceEqual(y.Degrees, _degreeEqualityComparer);
	}
	public int GetHashCode([DisallowNull] TChrdScl chord)
	{
		// Adding hashes in sequence order mirrors SequenceEqual, which also depends on order.
		var hc = new HashCode();
		foreach (var t in chord.Degrees)
		{
			hc.Add(_degreeEqualityComparer.GetHashCode(t));
		}
		return hc.ToHashCode();
	}
}

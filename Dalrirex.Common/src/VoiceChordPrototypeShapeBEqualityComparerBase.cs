/*
 * Equality for voice chord prototype shapes keyed on IntervalToBass and Shape: both must match
 * under the subclass's comparers. Two nulls count as equal and one null as unequal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeShapeBEqualityComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IEqualityComparer<TChord>
	where TChord : IVoiceChordPrototypeShapeB<TIntv, TPtchCls, TChordShape>
	where TChordShape : IVoiceChordShape<TIntv>
{
	protected abstract IEqualityComparer<TChordShape> _shapeEqualityComparer { get; }
	protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }

	public bool Equals(TChord x, TChord y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		if (xNull && yNull)
		{
			return true;
		}
		return !xNull && !yNull
			&& _classEqualityComparer.Equals(x.IntervalToBass, y.IntervalToBass)
			&& _shapeEqualityComparer.Equals(x.Shape, y.Shape);
	}
	/// <summary>
	/// Hashes the same two parts Equals checks, so equal shapes land in the same bucket. chord must
	/// not be null.
	/// </summary>
	public int GetHashCode([DisallowNull] TChord chord)
	{
		return HashCode.Combine(
			_classEqualityComparer.GetHashCode(chord.IntervalToBass),
			_shapeEqualityComparer.GetHashCode(chord.Shape)
		);
	}
}

/*
 * Two voice chord prototypes are equal when their Roots match under the class comparer and their
 * Shapes match under the shape comparer; BassClass plays no part. Two nulls are equal and one null
 * is not. The hash combines the Root and Shape hashes so it agrees with Equals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeEqualityComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IEqualityComparer<TChord>
	where TChord : IVoiceChordPrototype<TIntv, TPtchCls, TChordShape>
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
			&& _classEqualityComparer.Equals(x.Root, y.Root)
			&& _shapeEqualityComparer.Equals(x.Shape, y.Shape);
	}
	public int GetHashCode([DisallowNull] TChord chord)
	{
		return HashCode.Combine(
			_classEqualityComparer.GetHashCode(chord.Root)
			, _shapeEqualityComparer.GetHashCode(chord.Shape)
		);
	}
}

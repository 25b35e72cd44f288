/*
 * Lets prototypes act as keys in hashed collections. Two prototypes count as equal exactly when
 * the shape comparer supplied by a subclass says their shapes match, and nulls are settled before
 * that comparer is reached.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeShapeEqualityComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IEqualityComparer<TChord>
	where TChord : IVoiceChordPrototypeShape<TIntv, TPtchCls, TChordShape>
	where TChordShape : IVoiceChordShape<TIntv>
{
	protected abstract IEqualityComparer<TChordShape> _shapeEqualityComparer { get; }
	protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }

	/// <summary>
	/// Only shapes are compared, matching the shape-only hash below.
	/// </summary>
	public bool Equals(TChord x, TChord y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		if (xNull && yNull)
		{
			return true;
		}
		return !xNull && !yNull
			&& _shapeEqualityComparer.Equals(x.Shape, y.Shape);
	}
	/// <summary>
	/// Callers must not pass null, since chord.Shape is read directly under the DisallowNull
	/// contract; shapes that are equal always hash alike, as Equals requires.
	/// </summary>
	public int GetHashCode([DisallowNull] TChord chord)
	{
		return _shapeEqualityComparer.GetHashCode(chord.Shape);
	}
}

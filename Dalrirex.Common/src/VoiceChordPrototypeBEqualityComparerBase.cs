/*
 * Equality for voice chord prototypes that also weighs the bass. Two chords match when Root,
 * BassClass and Shape are all equal under the subclass's comparers. The hash combines the same
 * three parts, so Equals and GetHashCode agree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeBEqualityComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IEqualityComparer<TChord>
	where TChord : IVoiceChordPrototypeB<TIntv, TPtchCls, TChordShape>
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
		// Checks stop at the first mismatch; one null and one non-null gives false.
		return !xNull && !yNull
			&& _classEqualityComparer.Equals(x.Root, y.Root)
			&& _classEqualityComparer.Equals(x.BassClass, y.BassClass)
			&& _shapeEqualityComparer.Equals(x.Shape, y.Shape);
	}
	public int GetHashCode([DisallowNull] TChord chord)
	{
		return HashCode.Combine(
			_classEqualityComparer.GetHashCode(chord.Root)
			, _classEqualityComparer.GetHashCode(chord.BassClass)
			, _shapeEqualityComparer.GetHashCode(chord.Shape));
	}
}

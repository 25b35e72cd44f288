/*
 * Base for chord-scale equality in which a subclass supplies the comparers. Two chord scales match
 * when their Root tones and their Shapes are equal under those comparers, and the hash combines
 * the same two parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class ChordScaleEqualityComparerBase<TChord, TSclShp, TIntv, TPtchCls>
	: IEqualityComparer<TChord>
	where TChord : IChordScale<TIntv, TPtchCls, TSclShp>
	where TSclShp : IChordScaleShape<TIntv>
{
	/// <summary>
	/// Read on every Equals and GetHashCode call, so overrides must always return a usable
	/// comparer.
	/// </summary>
	protected abstract IEqualityComparer<TPtchCls> _classEqualityComparer { get; }
	protected abstract IEqualityComparer<TSclShp> _shapeEqualityComparer { get; }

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
			_classEqualityComparer.GetHashCode(chord.Root),
			_shapeEqualityComparer.GetHashCode(chord.Shape)
		);
	}
}

/*
 * Two voice chord shapes are equal when their Voices lists match element by element and in order
 * under the interval comparer, so repeats count. The hash adds each voice's hash in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Common;

public abstract class VoiceChordShapeEqualityComparerBase<TChord, TIntv> 
	: IEqualityComparer<TChord>
	where TChord : IVoiceChordShape<TIntv>
{
	protected abstract IEqualityComparer<TIntv> _intervalEqualityComparer { get; }

	public bool Equals(TChord x, TChord y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		if(xNull && yNull)
		{
			return true;
		}
		return !xNull && !yNull
			&& x.Voices.SequenceEqual(y.Voices, _intervalEqualityComparer);
	}
	/// <summary>
	/// chord must be non-null; an empty Voices list gives the hash of a fresh HashCode.
	/// </summary>
	public int GetHashCode([DisallowNull] TChord chord)
	{
		var hc = new HashCode();
		foreach(var t in chord.Voices) 
		{
			hc.Add(_intervalEqualityComparer.GetHashCode(t));
		}
		return hc.ToHashCode();
	}
}

/*
 * Orders voice chord shapes with nulls first. Otherwise it runs CompareAlphabeticallyTo over the
 * two Voices lists, using the subclass's interval comparer.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class VoiceChordShapeComparerBase<TChord, TIntv> 
	: IComparer<TChord>
	where TChord : IVoiceChordShape<TIntv>
{
	protected abstract IComparer<TIntv> _intervalComparer { get; }

	public int Compare(TChord x, TChord y)
	{
		bool xNull = x is null;
		bool yNull = y is null;
		if (xNull && yNull)
		{
			return 0;
		}
		else if (xNull) // && !Yn
		{
			return -1;
		}
		else if (yNull) // && !xN
		{
			return 1;
		}
		// Repeated voices are part of the compared lists.
		return x.Voices.CompareAlphabeticallyTo(y.Voices, _intervalComparer);
	}
}

/*
 * Orders chord-scale shapes with nulls first. Otherwise it runs CompareAlphabeticallyTo over the
 * two Degrees sequences, using the degree comparer a subclass provides.
 */
using System.Collections.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Common;

public abstract class ChordScaleShapeComparerBase<TChrdScl, TIntv> 
	: IComparer<TChrdScl>
	where TChrdScl : IChordScaleShape<TIntv>
{
	protected abstract IComparer<IChordScaleShapeDegree<TIntv>> _degreeComparer { get; }

	public int Compare(TChrdScl x, TChrdScl y)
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
		// Reached only when both shapes are non-null.
		return x.Degrees.CompareAlphabeticallyTo(y.Degrees, _degreeComparer);
	}
}

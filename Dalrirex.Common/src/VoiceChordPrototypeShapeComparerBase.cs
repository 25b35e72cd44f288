/*
 * Orders voice chord prototype shapes with nulls first, and otherwise solely by Shape through the
 * subclass's shape comparer.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeShapeComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IComparer<TChord>
	where TChord : IVoiceChordPrototypeShape<TIntv, TPtchCls, TChordShape>
	where TChordShape : IVoiceChordShape<TIntv>
{
	protected abstract IComparer<TChordShape> _shapeComparer { get; }
	protected abstract IComparer<TPtchCls> _classComparer { get; }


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
		// Reached only with both non-null, so the shape comparer never sees a null prototype.
		return _shapeComparer.Compare(x.Shape, y.Shape);
	}
}

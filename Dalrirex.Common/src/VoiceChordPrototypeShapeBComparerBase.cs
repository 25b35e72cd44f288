/*
 * Orders voice chord prototype shapes with nulls first, then by IntervalToBass through the
 * subclass's class comparer. On a tie it compares Shape through the shape comparer.
 */
using System.Collections.Generic;

namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeShapeBComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IComparer<TChord>
	where TChord : IVoiceChordPrototypeShapeB<TIntv, TPtchCls, TChordShape>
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
		// !xN && !yN
		var bassComp = _classComparer.Compare(x.IntervalToBass, y.IntervalToBass);
		if (bassComp != 0) { return bassComp; }

		return _shapeComparer.Compare(x.Shape, y.Shape);
	}
}

/*
 * Orders voice chord prototypes with nulls first, then by Root through the subclass's class
 * comparer. Only on equal roots does it compare Shape through the shape comparer. Unlike
 * VoiceChordPrototypeBComparerBase, BassClass is not compared.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IComparer<TChord>
	where TChord : IVoiceChordPrototype<TIntv, TPtchCls, TChordShape>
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
		var rootComp = _classComparer.Compare(x.Root, y.Root);
		if (rootComp != 0) { return rootComp; }

		return _shapeComparer.Compare(x.Shape, y.Shape);
	}
}

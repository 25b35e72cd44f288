/*
 * Orders voice chord prototypes with nulls first, then by Root, then by BassClass, both through
 * the subclass's class comparer. Shape is compared last, through the shape comparer.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public abstract class VoiceChordPrototypeBComparerBase<
	TChord
	, TChordShape
	, TIntv
	, TPtchCls>
	: IComparer<TChord>
	where TChord : IVoiceChordPrototypeB<TIntv, TPtchCls, TChordShape>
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
		// Reached only on equal roots. Two chords on the same root are ordered by their bass
		// before their shapes are looked at.
		var bassComp = _classComparer.Compare(x.BassClass, y.BassClass);
		if (bassComp != 0) { return bassComp; }

	    return _shapeComparer.Compare(x.Shape, y.Shape);
	}
}

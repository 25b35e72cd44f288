/*
 * An abstract comparer for chord-scales whose subclasses supply the two comparers it delegates to.
 * Compare settles nulls itself, so neither supplied comparer ever receives a null chord.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public abstract class ChordScaleComparerBase<TChord, TSclShp, TIntv, TPtchCls> 
	: IComparer<TChord>
	where TChord : IChordScale<TIntv, TPtchCls, TSclShp>
	where TSclShp : IChordScaleShape<TIntv>
{
	protected abstract IComparer<TPtchCls> _classComparer { get; }
	protected abstract IComparer<TSclShp> _shapeComparer { get; }

	/// <summary>
	/// Nulls sort first; then root, then shape decide the order.
	/// </summary>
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
		// Shape is consulted only when roots tie, so chords that share a root sit together in a
		// sorted list, ordered among themselves by shape.
		if (rootComp != 0) { return rootComp; }

		return _shapeComparer.Compare(x.Shape, y.Shape);
	}
}

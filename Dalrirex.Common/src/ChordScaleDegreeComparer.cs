/*
 * Orders chord-scale degrees for sorting. Null comes before non-null and two nulls tie. Otherwise
 * the degrees are compared by tone with the supplied tone comparer, then by interval, then by
 * Function's own CompareTo, and the first non-zero result wins.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public class ChordScaleDegreeComparer<TIntv, TPtchCls> 
	: IComparer<IChordScaleDegree<TIntv, TPtchCls>>
{
	private IComparer<TIntv> _intervalComparer { get; }
	private IComparer<TPtchCls> _toneClassComparer { get; }

	public ChordScaleDegreeComparer(IComparer<TIntv> intervalComparer, IComparer<TPtchCls> toneClass)
	{
		_intervalComparer = intervalComparer;
		_toneClassComparer = toneClass;
	}

	public int Compare(IChordScaleDegree<TIntv, TPtchCls> x, IChordScaleDegree<TIntv, TPtchCls> y)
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
		int comp = _toneClassComparer.Compare(x.Tone, y.Tone);
		if (comp != 0)
		{
			return comp;
		}
		comp = _intervalComparer.Compare(x.Interval, y.Interval);
		if (comp != 0)
		{
			return comp;
		}
		return x.Function.CompareTo(y.Function);
	}
}

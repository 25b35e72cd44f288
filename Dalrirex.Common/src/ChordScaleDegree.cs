/*
 * Read-only holder for one degree of a chord scale: an interval, a chord-scale function and a
 * concrete tone, all fixed at construction.
 */
namespace Dalrirex.Common;

public class ChordScaleDegree<TIntv, TPtchCls> : IChordScaleDegree<TIntv, TPtchCls>
{
	public TIntv Interval { get; }
	public ChordScaleFunction Function { get; }
	public TPtchCls Tone { get; }

	public ChordScaleDegree(TIntv interval, ChordScaleFunction function, TPtchCls tone)
	{
		Interval = interval;
		Function = function;
		Tone = tone;
	}
}

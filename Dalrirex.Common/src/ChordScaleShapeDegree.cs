/*
 * Read-only description of one degree in a chord-scale shape: its interval and function, plus
 * flags for being optional and for being a possible bass. Both flags are false unless passed.
 */
namespace Dalrirex.Common;

public class ChordScaleShapeDegree<TIntv> : IChordScaleShapeDegree<TIntv>
{
	public TIntv Interval { get; }
	public ChordScaleFunction Function { get; }
	public bool IsOptional { get; }
	public bool IsPossibleBass { get; }

	public ChordScaleShapeDegree(
		TIntv interval
		, ChordScaleFunction function
		, bool isOptional = false
		, bool isPossibleBass = false
	)
	{
		Interval = interval;
		Function = function;
		IsOptional = isOptional;
		IsPossibleBass = isPossibleBass;
	}
}

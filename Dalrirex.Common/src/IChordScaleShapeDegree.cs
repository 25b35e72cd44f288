/*
 * A root-free chord scale degree: interval, function, optional flag and possible-bass flag.
 */
namespace Dalrirex.Common
{
    public interface IChordScaleShapeDegree<out TIntv>
    {
        TIntv Interval { get; }
        ChordScaleFunction Function { get; }
        bool IsOptional { get; }
        bool IsPossibleBass { get; }
    }
}

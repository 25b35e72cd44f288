/*
 * A rooted chord scale degree: its interval, its function and its pitch-class tone.
 */
namespace Dalrirex.Common
{
    public interface IChordScaleDegree<out TIntv, out TPtchCls>
    {
        TIntv Interval { get; }
        ChordScaleFunction Function { get; }
        TPtchCls Tone { get; }
    }
}

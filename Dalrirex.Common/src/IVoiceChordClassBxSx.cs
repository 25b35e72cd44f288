namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class whose bass and soprano are given as pitches; the voices are pitch
    /// classes.
    /// </summary>
    public interface IVoiceChordClassBxSx<TPtch, TPtchCls>
        : IVoiceChordClassBSx<TPtch, TPtchCls>, IChordClassBxSx<TPtch, TPtchCls>
        where TPtch : TPtchCls
    {
    }
}

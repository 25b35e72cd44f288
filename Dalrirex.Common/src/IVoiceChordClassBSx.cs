namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with a bass class and a soprano given as a pitch; the voices are pitch
    /// classes.
    /// </summary>
    public interface IVoiceChordClassBSx<TPtch, TPtchCls>
        : IVoiceChordClassBS<TPtchCls>, IChordClassBSx<TPtch, TPtchCls>
        where TPtch : TPtchCls
    {
    }
}

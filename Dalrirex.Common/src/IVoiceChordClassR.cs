namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with a known root.
    /// </summary>
    public interface IVoiceChordClassR<TPtchCls>
        : IVoiceChordClass<TPtchCls>, IChordClassR<TPtchCls>
    {
    }
}

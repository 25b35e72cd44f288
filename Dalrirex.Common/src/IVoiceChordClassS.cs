namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with a known soprano class.
    /// </summary>
    public interface IVoiceChordClassS<TPtchCls>
        : IVoiceChordClass<TPtchCls>, IChordClassS<TPtchCls>
    {
    }
}

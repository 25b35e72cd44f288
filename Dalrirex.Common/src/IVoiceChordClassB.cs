namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with a known bass class.
    /// </summary>
    public interface IVoiceChordClassB<TPtchCls>
        : IVoiceChordClass<TPtchCls>, IChordClassB<TPtchCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with known bass and soprano classes.
    /// </summary>
    public interface IVoiceChordClassBS<TPtchCls>
        : IVoiceChordClassB<TPtchCls>, IVoiceChordClassS<TPtchCls>, IChordClassBS<TPtchCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class with a known root and bass class.
    /// </summary>
    public interface IVoiceChordClassRB<TPtchCls>
        : IVoiceChordClassR<TPtchCls>, IVoiceChordClassB<TPtchCls>, IChordClassRB<TPtchCls>
    {
    }
}

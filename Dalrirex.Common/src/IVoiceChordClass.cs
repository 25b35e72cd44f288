namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class whose classes are voiced, so doubled classes are counted.
    /// </summary>
    public interface IVoiceChordClass<TPtchCls> : IChordClass<TPtchCls>, IHasVoices<TPtchCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class shape whose interval classes are voiced.
    /// </summary>
    public interface IVoiceChordClassShape<TIntvCls>
        : IChordClassShape<TIntvCls>, IHasVoices<TIntvCls>
    {
    }
}

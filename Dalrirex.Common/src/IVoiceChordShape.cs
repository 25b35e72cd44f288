namespace Dalrirex.Common
{
    /// <summary>
    /// A chord shape whose intervals are voiced, so doubled intervals are counted.
    /// </summary>
    public interface IVoiceChordShape<TIntv> : IChordShape<TIntv>, IHasVoices<TIntv>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A chord prototype whose shape is voiced.
    /// </summary>
    public interface IVoiceChordPrototype<TIntv, TPtchCls, TChordShape>
        : IChordPrototype<TIntv, TPtchCls, TChordShape>, IHasVoices<TIntv>
    {
    }
}

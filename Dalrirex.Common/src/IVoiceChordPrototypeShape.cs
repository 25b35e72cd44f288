namespace Dalrirex.Common
{
    /// <summary>
    /// A rootless chord prototype whose shape is voiced.
    /// </summary>
    public interface IVoiceChordPrototypeShape<TIntv, TIntvCls, TChordShape>
        : IChordPrototypeShape<TIntv, TIntvCls, TChordShape>, IHasVoices<TIntv>
    {
    }
}

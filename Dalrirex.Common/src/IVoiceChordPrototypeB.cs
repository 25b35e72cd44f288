namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord prototype with a known bass class.
    /// </summary>
    public interface IVoiceChordPrototypeB<TIntv, TPtchCls, TChordShape>
        : IVoiceChordPrototype<TIntv, TPtchCls, TChordShape>,
          IChordPrototypeB<TIntv, TPtchCls, TChordShape>
    {
    }
}

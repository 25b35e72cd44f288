namespace Dalrirex.Common
{
    /// <summary>
    /// A chord prototype with a known bass class.
    /// </summary>
    public interface IChordPrototypeB<TIntv, TPtchCls, TChordShape>
        : IChordPrototype<TIntv, TPtchCls, TChordShape>, IGetBassClass<TPtchCls>
    {
    }
}

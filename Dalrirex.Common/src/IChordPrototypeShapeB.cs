namespace Dalrirex.Common
{
    /// <summary>
    /// A rootless chord prototype with a known interval to the bass.
    /// </summary>
    public interface IChordPrototypeShapeB<TIntv, TIntvCls, TChordShape>
        : IChordPrototypeShape<TIntv, TIntvCls, TChordShape>, IGetIntervalToBass<TIntvCls>
    {
    }
}

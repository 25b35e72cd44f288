namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced rootless chord prototype with a known interval to the bass.
    /// </summary>
    public interface IVoiceChordPrototypeShapeB<TIntv, TIntvCls, TChordShape>
        : IVoiceChordPrototypeShape<TIntv, TIntvCls, TChordShape>,
          IChordPrototypeShapeB<TIntv, TIntvCls, TChordShape>
    {
    }
}

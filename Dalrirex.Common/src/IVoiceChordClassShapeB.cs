namespace Dalrirex.Common
{
    /// <summary>
    /// A voiced chord class shape with a known interval to the bass.
    /// </summary>
    public interface IVoiceChordClassShapeB<TIntvCls>
        : IVoiceChordClassShape<TIntvCls>, IChordClassShapeB<TIntvCls>
    {
    }
}

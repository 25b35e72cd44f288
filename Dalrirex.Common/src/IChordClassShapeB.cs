namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class shape with a known interval to the bass.
    /// </summary>
    public interface IChordClassShapeB<TIntvCls>
        : IChordClassShape<TIntvCls>, IGetIntervalToBass<TIntvCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// The class form of an interval group, such as an interval class.
    /// </summary>
    public interface IAbstractlyConformedIntervalGroup<TIntv, TIntvCls>
        : IIntervalGroup<TIntvCls>,
          IAbstractlyConformedIntervalGSpace<TIntv, TIntv, TIntvCls, TIntvCls>
        where TIntvCls : IIntervalGroup<TIntvCls>
    {
    }
}

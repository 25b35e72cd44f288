namespace Dalrirex.Common
{
    /// <summary>
    /// An interval class conformed under an equivalence ratio.
    /// </summary>
    public interface IConformedIntervalGroup<TIntv, TIntvCls>
        : IAbstractlyConformedIntervalGroup<TIntv, TIntvCls>,
          IConformedIntervalGSpace<TIntv, TIntv, TIntvCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TIntvCls : IConformedIntervalGroup<TIntv, TIntvCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// An interval group with a direction whose intervals conform to abstract interval classes,
    /// with no ratio.
    /// </summary>
    public interface IAbstractlyConformableIntervalGroup<TIntv, TIntvCls>
        : IIntervalGroup<TIntv>,
          IAbstractlyConformable<TIntv, TIntvCls>,
          IAbstractlyConformableIntervalGSpace<TIntv, TIntv, TIntvCls, TIntvCls>,
          IHasDirection
        where TIntv : IAbstractlyConformableIntervalGroup<TIntv, TIntvCls>
        where TIntvCls : IAbstractlyConformed<TIntv, TIntvCls>
    {
    }
}

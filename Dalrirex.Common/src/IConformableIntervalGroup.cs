namespace Dalrirex.Common
{
    /// <summary>
    /// An interval group with a direction whose intervals conform to interval classes under a given
    /// equivalence ratio.
    /// </summary>
    public interface IConformableIntervalGroup<TIntv, TIntvCls>
        : IIntervalGroup<TIntv>,
          IConformable<TIntv, TIntvCls>,
          IConformableIntervalGSpace<TIntv, TIntv, TIntvCls, TIntvCls>,
          IHasDirection
        where TIntv : IConformableIntervalGroup<TIntv, TIntvCls>
        where TIntvCls : IConformed<TIntv, TIntvCls>
    {
    }
}

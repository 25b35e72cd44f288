namespace Dalrirex.Common
{
    /// <summary>
    /// The class form of an interval space, which rebuilds concrete values with SetRange.
    /// </summary>
    public interface IAbstractlyConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IIntervalGSpace<TPtchCls, TIntvCls>, IAbstractlyConformed<TPtch, TPtchCls>
        where TPtchCls : IIntervalGSpace<TPtchCls, TIntvCls>
        where TIntvCls : IIntervalGroup<TIntvCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// An interval space whose values conform to their abstract class form, with no ratio.
    /// </summary>
    public interface IAbstractlyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IIntervalGSpace<TPtch, TIntv>, IAbstractlyConformable<TPtch, TPtchCls>
        where TPtch : IAbstractlyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
    {
    }
}

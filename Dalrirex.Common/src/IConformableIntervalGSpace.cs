namespace Dalrirex.Common
{
    /// <summary>
    /// An interval space whose values conform to their class form under a given equivalence ratio.
    /// </summary>
    public interface IConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IIntervalGSpace<TPtch, TIntv>, IConformable<TPtch, TPtchCls>
        where TPtch : IConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IConformed<TPtch, TPtchCls>
    {
    }
}

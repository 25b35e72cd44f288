namespace Dalrirex.Common
{
    /// <summary>
    /// An interval space whose values conform under their canonical equivalence.
    /// </summary>
    public interface ICanonicallyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IAbstractlyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>,
          ICanonicallyConformable<TPtch, TPtchCls>
        where TPtch : ICanonicallyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
    {
    }
}

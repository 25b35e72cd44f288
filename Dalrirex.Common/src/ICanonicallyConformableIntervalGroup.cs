namespace Dalrirex.Common
{
    /// <summary>
    /// An interval group whose intervals conform under their canonical equivalence.
    /// </summary>
    public interface ICanonicallyConformableIntervalGroup<TIntv, TIntvCls>
        : IAbstractlyConformableIntervalGroup<TIntv, TIntvCls>,
          ICanonicallyConformable<TIntv, TIntvCls>,
          ICanonicallyConformableIntervalGSpace<TIntv, TIntv, TIntvCls, TIntvCls>
        where TIntv : ICanonicallyConformableIntervalGroup<TIntv, TIntvCls>
        where TIntvCls : IAbstractlyConformed<TIntv, TIntvCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A pitch space whose pitches conform under their canonical equivalence.
    /// </summary>
    public interface ICanonicallyConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IAbstractlyConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>,
          ICanonicallyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TPtch : ICanonicallyConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
    {
    }
}

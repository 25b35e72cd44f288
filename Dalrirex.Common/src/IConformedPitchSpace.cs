namespace Dalrirex.Common
{
    /// <summary>
    /// A pitch class conformed under an equivalence ratio.
    /// </summary>
    public interface IConformedPitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>,
          IAbstractlyConformedPitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TPtch : IIntervalGSpace<TPtch, TIntv>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntvCls : IConformedIntervalGroup<TIntv, TIntvCls>
    {
    }
}

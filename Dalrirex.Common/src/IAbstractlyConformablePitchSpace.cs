namespace Dalrirex.Common
{
    /// <summary>
    /// A pitch space whose pitches conform to abstract pitch classes, with no ratio.
    /// </summary>
    public interface IAbstractlyConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IAbstractlyConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TPtch : IAbstractlyConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A pitch space whose pitches conform to pitch classes under a given equivalence ratio.
    /// </summary>
    public interface IConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IConformableIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TPtch : IConformablePitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TIntv : IIntervalGroup<TIntv>
        where TPtchCls : IConformed<TPtch, TPtchCls>
    {
    }
}

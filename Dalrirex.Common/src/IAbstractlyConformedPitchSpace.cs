namespace Dalrirex.Common
{
    /// <summary>
    /// The class form of a pitch space, such as a pitch class.
    /// </summary>
    public interface IAbstractlyConformedPitchSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        : IAbstractlyConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
        where TPtchCls : IIntervalGSpace<TPtchCls, TIntvCls>
        where TIntvCls : IIntervalGroup<TIntvCls>
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with a bass class and a soprano given as a pitch.
    /// </summary>
    public interface IChordClassBSx<TPtch, TPtchCls>
        : IChordClassBS<TPtchCls>, IGetSoprano<TPtch, TPtchCls>
        where TPtch : TPtchCls
    {
    }
}

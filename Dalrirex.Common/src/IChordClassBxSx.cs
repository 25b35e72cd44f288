namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class whose bass and soprano are both given as pitches.
    /// </summary>
    public interface IChordClassBxSx<TPtch, TPtchCls>
        : IChordClassBSx<TPtch, TPtchCls>, IGetBass<TPtch, TPtchCls>
        where TPtch : TPtchCls
    {
    }
}

namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that returns the pitch class of the bass.
    /// </summary>
    /// <typeparam name="TPtchCls"></typeparam>
    public interface IGetBassClass<TPtchCls>
    {
        /// <summary>
        /// Pitch class of the lowest voice.
        /// </summary>
        TPtchCls BassClass { get; }
    }
}

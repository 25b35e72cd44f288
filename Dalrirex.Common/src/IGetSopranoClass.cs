namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that returns the pitch class of the soprano.
    /// </summary>
    /// <typeparam name="TPtchCls"></typeparam>
    public interface IGetSopranoClass<TPtchCls>
    {
        /// <summary>
        /// Pitch class of the highest voice.
        /// </summary>
        TPtchCls SopranoClass { get; }
    }
}

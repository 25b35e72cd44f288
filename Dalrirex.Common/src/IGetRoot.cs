namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that returns a pitch of a chord.
    /// </summary>
    /// <typeparam name="TPtchCls"></typeparam>
    public interface IGetRoot<TPtchCls>
    {
        /// <summary>
        /// Pitch class that the chord or scale is built on.
        /// </summary>
        TPtchCls Root { get; }
    }
}

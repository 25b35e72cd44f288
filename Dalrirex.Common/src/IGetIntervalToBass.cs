namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that returns the interval of *this* to bass.
    /// </summary>
    /// <typeparam name="TIntvCls"></typeparam>
    public interface IGetIntervalToBass<TIntvCls>
    {
        /// <summary>
        /// Interval class measured from the bass up to this value.
        /// </summary>
        TIntvCls IntervalToBass { get; }
    }
}

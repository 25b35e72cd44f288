using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents shape of intervals *independent* of its roots.
    /// </summary>
    /// <typeparam name="TIntvCls"></typeparam>
    public interface IChordClassShape<TIntvCls>
    {
        /// <summary>
        /// Get a collection of the intervals, placed in alphabetical order from the
        /// bass.
        /// </summary>
        IReadOnlyCollection<TIntvCls> Intervals { get; }

        /// <summary>
        /// Checks membership of an interval class in the shape.
        /// </summary>
        bool ContainsInterval(TIntvCls intervalClass);
    }
}

using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// Respnosible for a scale in an abstract interval form.
    /// </summary>
    /// <typeparam name="TIntvCls"></typeparam>
    public interface IScaleShape<TIntvCls>
    {
        /// <summary>
        /// The degrees *inside this scale only* starting from 1 alphabetical order.
        /// </summary>
        IReadOnlyList<TIntvCls> IntervalDegrees { get; }

        /// <summary>
        /// Membership of an interval degree in this shape.
        /// </summary>
        bool ContainsInterval(TIntvCls degree);
    }
}

/*
 * A scale whose degrees are interval classes relative to a root interval, rather than fixed pitch
 * classes.
 */
using Dalrirex.Core;

namespace Dalrirex.Enharmonic
{
    using System.Collections.Generic;

    public class RelativeScale<TEdo> : ScaleBase<TEdo, IIntervalClass<TEdo>>, IRelativeScale<TEdo> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Interval-class equality, through a shared comparer instance, decides when two degrees
        /// match.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> DegreeEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        public static IRelativeScale<TEdo> New(IScaleShape<TEdo> shape, IIntervalClass<TEdo> root) => new RelativeScale<TEdo> { Shape = shape, Root = root };
    }
}

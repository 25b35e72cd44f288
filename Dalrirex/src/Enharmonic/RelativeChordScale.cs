/*
 * Binds a chord-scale shape to a root interval class, both set through New, and compares degrees
 * as interval classes using the interval-class equality comparer.
 */
namespace Dalrirex.Enharmonic
{
    using Dalrirex.Common;
    using Dalrirex.Core;
    using System.Collections.Generic;

    /// <summary>
    /// Generic term chord-scale containing only generic intervals
    /// </summary>
    public class RelativeChordScale<TEdo> : ChordScaleBase<TEdo, IIntervalClass<TEdo>>, IRelativeChordScale<TEdo> where TEdo: IEdo<TEdo>
    {
        protected override IEqualityComparer<IIntervalClass<TEdo>> DegreeEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        public static IRelativeChordScale<TEdo> New(IChordScaleShape<TEdo> shape, IIntervalClass<TEdo> root)
        {
            return new RelativeChordScale<TEdo>()
            {
                Shape = shape,
                Root = root,
            };
        }
    }
}

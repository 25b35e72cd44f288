/*
 * Decides equality of spelled, bass-aware chord prototype shapes. It supplies spelled
 * interval-class and chord-shape equality to the shared base comparer, which applies them. The
 * static instance is what the interface's Equals delegates to.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    public class ChordPrototypeShapeBEqualityComparer<TEdo> :
        Dalrirex.Common.ChordPrototypeShapeBEqualityComparerBase<IChordPrototypeShapeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>Gets the singleton instance of the comparer.</summary>
        public static readonly ChordPrototypeShapeBEqualityComparer<TEdo> Instance = new ChordPrototypeShapeBEqualityComparer<TEdo>();

        /// <summary>
        /// This is the equality the base uses for interval-class values.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        /// <summary>
        /// This is the equality the base uses for chord shapes.
        /// </summary>
        protected override System.Collections.Generic.IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
    }
}

/*
 * Orders spelled, bass-aware chord prototype shapes. It plugs the spelled interval-class and
 * chord-shape comparers into the shared base comparer, which carries out the comparison. One
 * static instance serves all callers, including the interface's CompareTo.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    public class ChordPrototypeShapeBComparer<TEdo> :
        Dalrirex.Common.ChordPrototypeShapeBComparerBase<IChordPrototypeShapeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>Gets the singleton instance of the comparer.</summary>
        public static readonly ChordPrototypeShapeBComparer<TEdo> Instance = new ChordPrototypeShapeBComparer<TEdo>();

        /// <summary>
        /// This is the comparer the base uses for interval-class values.
        /// </summary>
        protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
        /// <summary>
        /// This is the comparer the base uses for chord shapes.
        /// </summary>
        protected override System.Collections.Generic.IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
    }
}

/*
 * Orders spelled relative chord prototypes by giving the shared base comparer the spelled
 * interval-class and chord-shape comparers. The comparison steps themselves come from
 * ChordPrototypeComparerBase.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public class RelativeChordPrototypeComparer<TEdo> : ChordPrototypeComparerBase<IRelativeChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared instance, also used by related spelled types.
        /// </summary>
        public static readonly RelativeChordPrototypeComparer<TEdo> Instance = new RelativeChordPrototypeComparer<TEdo>();
        protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;

        protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
    }
}

/*
 * Tests spelled relative chord prototypes for equality by giving the shared base comparer the
 * spelled interval-class and chord-shape equality comparers. Which parts are compared is decided
 * by ChordPrototypeEqualityComparerBase.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public class RelativeChordPrototypeEqualityComparer<TEdo> : ChordPrototypeEqualityComparerBase<IRelativeChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared instance, reused instead of creating new comparers.
        /// </summary>
        public static readonly RelativeChordPrototypeEqualityComparer<TEdo> Instance = new RelativeChordPrototypeEqualityComparer<TEdo>();

        protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
    }
}

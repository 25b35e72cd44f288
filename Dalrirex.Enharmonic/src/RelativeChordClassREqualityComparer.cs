/*
 * Tests rooted relative chord classes for equality. The shared base is given both an
 * interval-class equality test and an ordering, and one instance is shared.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using System.Collections.Generic;

namespace Dalrirex.Enharmonic
{
    public class RelativeChordClassREqualityComparer<TEdo>
        : ChordClassREqualityComparerBase<IRelativeChordClassR<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassREqualityComparer<TEdo> Instance = new();
        /// <summary>
        /// Decides whether two interval classes count as the same element.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        /// <summary>
        /// Ordering that the base receives together with the equality test.
        /// </summary>
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

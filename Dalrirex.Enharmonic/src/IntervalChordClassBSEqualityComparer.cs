/*
 * Tests relative chord classes with bass and soprano for equality. The shared base is given both
 * an equality test and an ordering for the interval classes.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using System.Collections.Generic;

namespace Dalrirex.Enharmonic
{
    public class IntervalChordClassBSEqualityComparer<TEdo>
        : ChordClassBSEqualityComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly IntervalChordClassBSEqualityComparer<TEdo> Instance = new();
        /// <summary>
        /// Equality for single interval classes, used by the base for each chord component.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        /// <summary>
        /// The base also takes an ordering for interval classes alongside the equality test.
        /// </summary>
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

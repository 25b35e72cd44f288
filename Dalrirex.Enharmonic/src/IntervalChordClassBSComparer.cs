/*
 * Orders relative chord classes with bass and soprano by plugging interval-class ordering into the
 * shared chord comparer base; a single shared instance is exposed.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using System.Collections.Generic;

namespace Dalrirex.Enharmonic
{
    public class IntervalChordClassBSComparer<TEdo>
        : ChordClassBSComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly IntervalChordClassBSComparer<TEdo> Instance = new();
        /// <summary>
        /// Ordering of individual interval classes that the base uses when comparing the parts of a
        /// chord.
        /// </summary>
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

/*
 * Orders rooted relative chord classes by giving the shared rooted-chord comparer base an ordering
 * for interval classes, exposed as one shared instance.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using System.Collections.Generic;

namespace Dalrirex.Enharmonic
{
    public class RelativeChordClassRComparer<TEdo>
        : ChordClassRComparerBase<IRelativeChordClassR<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassRComparer<TEdo> Instance = new();
        /// <summary>
        /// Per-element ordering that the base applies to root and tones.
        /// </summary>
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

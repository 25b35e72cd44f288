/*
 * Provides a singleton ordering for relative rooted chord classes. The shared base does the
 * comparing, using the interval-class comparer supplied here for single tones.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class RelativeChordClassRComparer<TEdo> : ChordClassRComparerBase<IRelativeChordClassR<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassRComparer<TEdo> Instance = new RelativeChordClassRComparer<TEdo>();

        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

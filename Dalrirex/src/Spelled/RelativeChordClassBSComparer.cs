/*
 * Provides a singleton ordering for relative bass-and-soprano chord classes. The shared base does
 * the comparing, and this subclass only supplies the interval-class comparer used for single
 * tones.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class RelativeChordClassBSComparer<TEdo> : ChordClassBSComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassBSComparer<TEdo> Instance = new RelativeChordClassBSComparer<TEdo>();

        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }
}

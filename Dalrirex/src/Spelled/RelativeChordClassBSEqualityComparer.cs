/*
 * Provides a singleton equality check for relative bass-and-soprano chord classes. The shared base
 * decides equality, using the interval-class equality and ordering supplied here.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class RelativeChordClassBSEqualityComparer<TEdo> : ChordClassBSEqualityComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassBSEqualityComparer<TEdo> Instance = new RelativeChordClassBSEqualityComparer<TEdo>();

        /// <summary>
        /// These are the same two comparers RelativeChordClassBS uses for its tones, so equality
        /// here agrees with how the class itself identifies tones.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;

    }
}

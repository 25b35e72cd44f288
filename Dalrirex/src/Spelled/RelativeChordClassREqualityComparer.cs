/*
 * Provides a singleton equality check for relative rooted chord classes. The shared base decides
 * equality, using the interval-class equality and ordering supplied here, which are the same pair
 * RelativeChordClassR uses for its tones.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public class RelativeChordClassREqualityComparer<TEdo> : ChordClassREqualityComparerBase<IRelativeChordClassR<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassREqualityComparer<TEdo> Instance = new RelativeChordClassREqualityComparer<TEdo>();

        protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;

    }
}

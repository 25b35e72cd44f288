/*
 * Interval-class chord that stores a bass class in the shared base and uses the same
 * interval-class comparers as the plain chord class.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassB : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassB
    {
        public static IRelativeChordClassB New(IEnumerable<IIntervalClass> tones, IIntervalClass bass)
            => new RelativeChordClassB(tones, bass);

        /// <summary>
        /// Root and soprano are passed as null, and the bass fills the base's third slot.
        /// </summary>
        private RelativeChordClassB(IEnumerable<IIntervalClass> tones, IIntervalClass bass) : base(tones, null, bass, null) { }

        #region pitches
        protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
        protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
        #endregion pitches

        // Properties
        IIntervalClass IRelativeChordClassB.BassClass => base.BassClass;
        /// <summary>
        /// Both bass-class interface members answer from the stored base value, so the default
        /// member that reads through IGetBassClass ends here instead of calling back into itself.
        /// </summary>
        IIntervalClass IGetBassClass<IIntervalClass>.BassClass => base.BassClass;
    }
}

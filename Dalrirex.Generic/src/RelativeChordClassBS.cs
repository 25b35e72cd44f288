/*
 * Interval-class chord that stores both a bass and a soprano class in the shared base. It is built
 * only through New and compared with the interval-class comparers.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassBS : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassBS
    {
        public static IRelativeChordClassBS New(IEnumerable<IIntervalClass> tones, IIntervalClass bass,
            IIntervalClass soprano)
            => new RelativeChordClassBS(tones, bass, soprano);

        /// <summary>
        /// Root is null, and bass and soprano fill the base's third and fourth slots in that order.
        /// </summary>
        private RelativeChordClassBS(IEnumerable<IIntervalClass> tones,
            IIntervalClass bass, IIntervalClass soprano) : base(tones, null, bass, soprano) { }

        #region pitches
        protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
        protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
        #endregion pitches

        // Properties
        IIntervalClass IRelativeChordClassB.BassClass => base.BassClass;
        /// <summary>
        /// Every bass and soprano interface member is implemented explicitly from the stored base
        /// values. The interface defaults that read through IGetBassClass and IGetSopranoClass
        /// therefore end at stored data rather than at each other.
        /// </summary>
        IIntervalClass IRelativeChordClassS.SopranoClass => base.SopranoClass;
        IIntervalClass IGetBassClass<IIntervalClass>.BassClass => base.BassClass;
        IIntervalClass IGetSopranoClass<IIntervalClass>.SopranoClass => base.SopranoClass;
    }
}

/*
 * Concrete interval-class chord with no marked tones, in which both tone and interval comparisons
 * use the interval-class comparers.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClass : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClass
    {
        public static IRelativeChordClass New(IEnumerable<IIntervalClass> tones) => new RelativeChordClass(tones);

        /// <summary>
        /// Null is passed for root, bass and soprano, so this chord class carries none of them and
        /// is built only through New.
        /// </summary>
        private RelativeChordClass(IEnumerable<IIntervalClass> tones) : base(tones, null, null, null) { }

        #region pitches
        protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
        protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
        #endregion pitches
    }
}

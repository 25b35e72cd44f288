/*
 * Concrete interval chord built on ConformableChordBase. Its interval classes are compared with
 * IntervalClassEqualityComparer, and its tones are matched and ordered with
 * IntervalEqualityComparer and IntervalComparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChord : ConformableChordBase<IInterval, IIntervalClass>, IRelativeChord
    {
        public static IRelativeChord New(IEnumerable<IInterval> intervals) => new RelativeChord(intervals);

        /// <summary>
        /// The constructor is private, so New is the only way to build one, and New always returns
        /// it typed as IRelativeChord.
        /// </summary>
        private RelativeChord(IEnumerable<IInterval> intervals) : base(intervals) { }
        #region classes
        protected override IEqualityComparer<IIntervalClass> ClassEqualityComparer => IntervalClassEqualityComparer.Instance;
        #endregion classes

        #region pitches
        protected override IEqualityComparer<IInterval> ToneEqualityComparer => IntervalEqualityComparer.Instance;
        protected override IComparer<IInterval> ToneComparer => IntervalComparer.Instance;
        #endregion pitches
    }
}

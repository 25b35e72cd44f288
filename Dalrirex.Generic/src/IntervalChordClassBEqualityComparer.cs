/*
 * Decides equality of bass-marked interval-class chords through the shared base. It supplies
 * IntervalClassEqualityComparer to match tone classes and IntervalClassComparer as the ordering
 * the base requires.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class IntervalChordClassBEqualityComparer : ChordClassBEqualityComparerBase<IRelativeChordClassB, IIntervalClass>
    {
        public static readonly IntervalChordClassBEqualityComparer Instance = new IntervalChordClassBEqualityComparer();

        protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

/*
 * Orders bass-marked interval-class chords by plugging IntervalClassComparer into the shared
 * chord-class-with-bass ordering, and Instance is the single shared comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class IntervalChordClassBComparer : ChordClassBComparerBase<IRelativeChordClassB, IIntervalClass>
    {
        public static readonly IntervalChordClassBComparer Instance = new IntervalChordClassBComparer();

        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

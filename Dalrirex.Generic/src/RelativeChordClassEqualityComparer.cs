/*
 * Equality for plain interval-class chords through the shared base. IntervalClassEqualityComparer
 * matches tone classes, and IntervalClassComparer provides the ordering the base requires.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassEqualityComparer : ChordClassEqualityComparerBase<IRelativeChordClass, IIntervalClass>
    {
        public static readonly RelativeChordClassEqualityComparer Instance = new RelativeChordClassEqualityComparer();
        
        protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

/*
 * Equality for interval-class chords with bass and soprano, through the shared base.
 * IntervalClassEqualityComparer matches tone classes, and IntervalClassComparer provides the
 * ordering the base requires.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassBSEqualityComparer : ChordClassBSEqualityComparerBase<IRelativeChordClassBS, IIntervalClass>
    {
        public static readonly RelativeChordClassBSEqualityComparer Instance = new RelativeChordClassBSEqualityComparer();

        protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;

        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

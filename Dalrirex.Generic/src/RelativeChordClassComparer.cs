/*
 * Orders plain interval-class chords through the shared chord-class comparer base, using
 * IntervalClassComparer to order individual tone classes.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassComparer : ChordClassComparerBase<IRelativeChordClass, IIntervalClass>
    {
        public static readonly RelativeChordClassComparer Instance = new RelativeChordClassComparer();
        
        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

/*
 * Orders interval-class chords with bass and soprano through the shared BS comparer base, using
 * IntervalClassComparer to order individual tone classes.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordClassBSComparer : ChordClassBSComparerBase<IRelativeChordClassBS, IIntervalClass>
    {
        public static readonly RelativeChordClassBSComparer Instance = new RelativeChordClassBSComparer();
        
        protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    }
}

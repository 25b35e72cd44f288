/*
 * Orders interval chords through the shared chord comparer base, using IntervalComparer for
 * individual intervals.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordComparer : ChordComparerBase<IRelativeChord, IInterval>
    {
        public static readonly RelativeChordComparer Instance = new RelativeChordComparer();
        
        protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
    }
}

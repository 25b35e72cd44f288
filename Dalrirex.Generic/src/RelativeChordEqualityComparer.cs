/*
 * Equality for interval chords through the shared base, matching individual tones with
 * IntervalEqualityComparer, and Instance is the shared singleton.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public class RelativeChordEqualityComparer : ChordEqualityComparerBase<IRelativeChord, IInterval>
    {
        public static readonly RelativeChordEqualityComparer Instance = new RelativeChordEqualityComparer();
        
        protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
    }
}

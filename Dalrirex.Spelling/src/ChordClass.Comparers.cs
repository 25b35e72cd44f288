/*
 * Binds the generic chord class comparer bases to spelled pitch classes and gives each comparer a
 * shared instance. Ordering uses the pitch class comparer, and equality uses the pitch class
 * equality comparer together with that same ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class ChordClassComparer : ChordClassComparerBase<IChordClass, IPitchClass>
{
    public static readonly ChordClassComparer Instance = new ChordClassComparer();
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;   
}

public class ChordClassEqualityComparer : ChordClassEqualityComparerBase<IChordClass, IPitchClass>
{
    public static readonly ChordClassEqualityComparer Instance = new ChordClassEqualityComparer();
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;   
    /// <summary>
    /// The equality base also asks for an ordering of pitch classes, so it is given the same
    /// comparer the ordering class uses.
    /// </summary>
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;   
}

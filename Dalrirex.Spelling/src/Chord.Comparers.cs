/*
 * Binds the generic chord comparer bases to spelled chords and pitches, so chords are ordered and
 * equated through the spelled pitch comparers, and exposes one shared instance of each comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class ChordComparer: ChordComparerBase<IChord, IPitch>
{
    public static readonly ChordComparer Instance = new ChordComparer();
    /// <summary>
    /// Every ordering of chord tones goes through the shared spelled pitch comparer.
    /// </summary>
    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
}

public class ChordEqualityComparer : ChordEqualityComparerBase<IChord, IPitch>
{
    public static readonly ChordEqualityComparer Instance = new ChordEqualityComparer();
    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
}

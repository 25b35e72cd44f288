/*
 * Orders relative chords through ChordComparerBase, giving it IntervalComparer to rank individual
 * intervals; callers use the shared Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeChordComparer : ChordComparerBase<IRelativeChord, IInterval>
{
    public static readonly RelativeChordComparer Instance = new();

    protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
}

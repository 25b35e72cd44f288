/*
 * Tests IChordClassRB values for equality via ChordClassRBEqualityComparerBase, handing it
 * PitchClassEqualityComparer to match pitch classes and PitchClassComparer to order them; Instance
 * is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class ChordClassRBEqualityComparer : ChordClassRBEqualityComparerBase<IChordClassRB, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassRBEqualityComparer Instance = new();
}

/*
 * Tests IChordClassS values for equality via ChordClassSEqualityComparerBase, handing it
 * PitchClassEqualityComparer to match pitch classes and PitchClassComparer to order them; Instance
 * is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class ChordClassSEqualityComparer : ChordClassSEqualityComparerBase<IChordClassS, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassSEqualityComparer Instance = new();
}

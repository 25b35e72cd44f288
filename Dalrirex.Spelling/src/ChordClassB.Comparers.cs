/*
 * Binds the generic comparer bases for bass-aware chord classes to spelled pitch classes and gives
 * each comparer a shared instance. Equality is given both a pitch class equality comparer and a
 * pitch class ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class ChordClassBComparer : ChordClassBComparerBase<IChordClassB, IPitchClass>
{
    public static readonly ChordClassBComparer Instance = new ChordClassBComparer();
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;   
}

public class ChordClassBEqualityComparer : ChordClassBEqualityComparerBase<IChordClassB, IPitchClass>
{
    public static readonly ChordClassBEqualityComparer Instance = new ChordClassBEqualityComparer();
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;   
    /// <summary>
    /// The equality base also asks for a pitch class ordering, so the same comparer used for
    /// ordering is supplied here.
    /// </summary>
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;   
}

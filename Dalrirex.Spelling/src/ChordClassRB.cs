/*
 * Combines the root and bass views of a spelled chord class and gives the combined type its own
 * ordering and equality. Each goes through a singleton comparer that reuses shared base logic with
 * spelled pitch-class comparison.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IChordClassRB
    : Dalrirex.Generic.IChordClassRB,
      IChordClassR, IChordClassB,
      Dalrirex.Common.IChordClassRB<IPitchClass>,
      IComparable<IChordClassRB>,
      IEquatable<IChordClassRB>
{
    /// <summary>
    /// Sorting through IChordClassRB uses this comparer. The same object sorted as an IChordClassR
    /// or an IChordClassB uses the comparer of that interface.
    /// </summary>
    int IComparable<IChordClassRB>.CompareTo(IChordClassRB? other)
        => ChordClassRBComparer.Instance.Compare(this, other);

    bool IEquatable<IChordClassRB>.Equals(IChordClassRB? other)
        => ChordClassRBEqualityComparer.Instance.Equals(this, other);
}

public class ChordClassRBComparer : ChordClassRBComparerBase<IChordClassRB, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassRBComparer Instance = new();
}

public class ChordClassRBEqualityComparer : ChordClassRBEqualityComparerBase<IChordClassRB, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassRBEqualityComparer Instance = new();
}

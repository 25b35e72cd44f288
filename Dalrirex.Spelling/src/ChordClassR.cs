/*
 * Gives the root-bearing chord class a spelled root and sends its ordering and equality to
 * singleton comparers built on shared base logic. The implementing type supplies only the Common
 * root typed as a spelled pitch class. Both the Generic root and the narrowed Root read that one
 * member.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IChordClassR
    : Dalrirex.Generic.IChordClassR,
      IChordClass,
      Dalrirex.Common.IChordClassR<IPitchClass>,
      IComparable<IChordClassR>,
      IEquatable<IChordClassR>
{
    /// <summary>
    /// Lets callers holding the Generic view get the spelled root, so no second root member is
    /// needed.
    /// </summary>
    Dalrirex.Generic.IPitchClass Dalrirex.Common.IGetRoot<Dalrirex.Generic.IPitchClass>.Root => Root;

    new IPitchClass Root => ((Dalrirex.Common.IGetRoot<IPitchClass>)this).Root;

    int IComparable<IChordClassR>.CompareTo(IChordClassR? other)
        => ChordClassRComparer.Instance.Compare(this, other);

    bool IEquatable<IChordClassR>.Equals(IChordClassR? other)
        => ChordClassREqualityComparer.Instance.Equals(this, other);
}

public class ChordClassRComparer : ChordClassRComparerBase<IChordClassR, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassRComparer Instance = new();
}

public class ChordClassREqualityComparer : ChordClassREqualityComparerBase<IChordClassR, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassREqualityComparer Instance = new();
}

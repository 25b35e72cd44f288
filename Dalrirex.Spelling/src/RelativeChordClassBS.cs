/*
 * Joins the bass and soprano views of a relative chord class. Ordering and equality for the joined
 * type go to comparers that supply spelled interval-class comparison to shared bass-and-soprano
 * base logic.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChordClassBS
    : Dalrirex.Generic.IRelativeChordClassBS,
      IRelativeChordClassB,
      IRelativeChordClassS,
      Dalrirex.Common.IChordClassBS<IIntervalClass>,
      IComparable<IRelativeChordClassBS>,
      IEquatable<IRelativeChordClassBS>
{
    int IComparable<IRelativeChordClassBS>.CompareTo(IRelativeChordClassBS? other)
        => RelativeChordClassBSComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordClassBS>.Equals(IRelativeChordClassBS? other)
        => RelativeChordClassBSEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClassBSComparer : ChordClassBSComparerBase<IRelativeChordClassBS, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    /// <summary>
    /// Created once, when the class is first used, and shared by every comparison made through the
    /// interface.
    /// </summary>
    public static readonly RelativeChordClassBSComparer Instance = new();
}

/*
 * Joins the R and B relative chord class views over spelled interval classes, and gives the joined
 * type its own ordering and equality.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChordClassRB : IRelativeChordClassR, IRelativeChordClassB, Generic.IRelativeChordClassRB, IChordClassRB<IIntervalClass>, System.IComparable<IRelativeChordClassRB>, System.IEquatable<IRelativeChordClassRB>
{
    /// <summary>
    /// This ordering is separate from the inherited IRelativeChordClassR one. Which one applies
    /// depends on the interface the caller compares through.
    /// </summary>
    int System.IComparable<IRelativeChordClassRB>.CompareTo(IRelativeChordClassRB? other)
    {
        return RelativeChordClassRBComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IRelativeChordClassRB>.Equals(IRelativeChordClassRB? other)
    {
        return RelativeChordClassRBEqualityComparer.Instance.Equals(this, other);
    }
}

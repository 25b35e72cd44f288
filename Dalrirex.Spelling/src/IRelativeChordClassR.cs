/*
 * Describes a spelled relative chord class whose root is a spelled interval class, and sends its
 * ordering and equality to the R interval-class chord comparers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChordClassR : Generic.IRelativeChordClassR, IRelativeChordClass, IChordClassR<IIntervalClass>, IGetRoot<IIntervalClass>, System.IComparable<IRelativeChordClassR>, System.IEquatable<IRelativeChordClassR>
{
    /// <summary>
    /// The generic root view returns the spelled root, so callers of either interface read the same
    /// value.
    /// </summary>
    Generic.IIntervalClass IGetRoot<Generic.IIntervalClass>.Root => Root;
    public new IIntervalClass Root => ((IGetRoot<IIntervalClass>)this).Root;
    int System.IComparable<IRelativeChordClassR>.CompareTo(IRelativeChordClassR? other)
    {
        return IntervalChordClassRComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IRelativeChordClassR>.Equals(IRelativeChordClassR? other)
    {
        return IntervalChordClassREqualityComparer.Instance.Equals(this, other);
    }
}

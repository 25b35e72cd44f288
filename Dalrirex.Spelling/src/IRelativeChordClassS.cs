/*
 * Describes a spelled relative chord class whose soprano class is a spelled interval class, and
 * sends its ordering and equality to the S interval-class chord comparers.
 */
using System;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public interface IRelativeChordClassS : Generic.IRelativeChordClassS, IRelativeChordClass, IChordClassS<IIntervalClass>, IGetSopranoClass<IIntervalClass>, System.IComparable<IRelativeChordClassS>, System.IEquatable<IRelativeChordClassS>
{
    /// <summary>
    /// The generic soprano view returns the spelled one, so callers of either interface see the
    /// same value.
    /// </summary>
    Generic.IIntervalClass IGetSopranoClass<Generic.IIntervalClass>.SopranoClass => SopranoClass;
    public new IIntervalClass SopranoClass => ((IGetSopranoClass<IIntervalClass>)this).SopranoClass;
    int System.IComparable<IRelativeChordClassS>.CompareTo(IRelativeChordClassS? other)
    {
        return IntervalChordClassSComparer.Instance.Compare(this, other);
    }
    bool System.IEquatable<IRelativeChordClassS>.Equals(IRelativeChordClassS? other)
    {
        return IntervalChordClassSEqualityComparer.Instance.Equals(this, other);
    }
}

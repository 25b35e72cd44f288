/*
 * Spelled interval: a degree change plus an alteration counted in units of 1/AlterationFraction,
 * with ordering and equality taken from the shared interval comparers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IInterval
    :   Generic.IInterval
    ,   IAbstractlyConformableIntervalGroup<Generic.IInterval, Generic.IIntervalClass>
    ,   IGetAlterationFraction
    ,   IEquatable<IInterval>
    ,   IComparable<IInterval>
{
    /// <summary>
    /// Alteration is measured in the units given by AlterationFraction, as the formatters divide by
    /// it.
    /// </summary>
    int Alteration { get; }
    int IComparable<IInterval>.CompareTo(IInterval other) => IntervalComparer.Instance.Compare(this, other);
    bool IEquatable<IInterval>.Equals(IInterval other) => IntervalEqualityComparer.Instance.Equals(this, other);

    /// <summary>
    /// Degree is one-based, so a DegreeChange of 2 gives 3.
    /// </summary>
    [Obsolete]
    public int Degree => DegreeChange + 1;
}

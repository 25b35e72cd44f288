/*
 * Spelled interval class: a degree change and an alteration reduced into one octave. It can be
 * lifted back to a concrete Interval by choosing a range, and it hashes a set of classes in an
 * order-independent way. Ordering and equality come from the shared interval class comparers, and
 * the identity element is the unaltered unison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IIntervalClass 
    :   Generic.IIntervalClass
    ,   IAbstractlyConformedIntervalGroup<Generic.IInterval, Generic.IIntervalClass>
    ,   IAbstractlyConformedIntervalGSpace<Generic.IInterval, Generic.IInterval, Generic.IIntervalClass, Generic.IIntervalClass>
    ,   IGetInversionalInvariant<IIntervalClass>
    ,   IGetAlterationFraction
    ,   IComparable<IIntervalClass>
    ,   IEquatable<IIntervalClass>
{
    /// <summary>
    /// Alteration of the reduced class, in units of 1/AlterationFraction.
    /// </summary>
    int ConformedAlteration { get; }
    
    /// <summary>
    /// The identity element is the conformed unison, which needs both zero degree change and zero
    /// alteration.
    /// </summary>
    bool IHasIdentityElement.IsIdentity => IsConformedUnison;

    public bool IsConformedUnison => ConformedDegreeChange == 0 && ConformedAlteration == 0;

    /// <summary>
    /// Adds seven degrees for each range step. For example, ConformedDegreeChange 2 with range 1
    /// gives DegreeChange 9. Alteration and fraction carry over unchanged.
    /// </summary>
    public new IInterval SetRange(int range)
    {
        return new Interval(ConformedDegreeChange + range * 7, ConformedAlteration, AlterationFraction);
    }
    Generic.IInterval IAbstractlyConformed<Generic.IInterval, Generic.IIntervalClass>.SetRange(int range) => SetRange(range);

    /// <summary>
    /// Sorting with the class comparer before hashing makes the result independent of input order,
    /// while duplicates each add their hash again. An empty sequence gives the hash of an empty
    /// HashCode.
    /// </summary>
    int IGetInversionalInvariant<IIntervalClass>.GetInversionalInvariant(IEnumerable<IIntervalClass> pitchClasses)
    {
        HashCode hashCode = new();
        IntervalClassEqualityComparer equalityComparer = IntervalClassEqualityComparer.Instance;
        foreach (IIntervalClass pitchClass in pitchClasses.Order(IntervalClassComparer.Instance))
        {
            var pitchClassHash = equalityComparer.GetHashCode(pitchClass);
            hashCode.Add(pitchClassHash);
        }
        return hashCode.ToHashCode();
    }

    int IComparable<IIntervalClass>.CompareTo(IIntervalClass other) => IntervalClassComparer.Instance.Compare(this, other);
    bool IEquatable<IIntervalClass>.Equals(IIntervalClass other) => IntervalClassEqualityComparer.Instance.Equals(this, other);

    /// <summary>
    /// One-based form of ConformedDegreeChange.
    /// </summary>
    [Obsolete]
    public int ConformedDegree => ConformedDegreeChange + 1;
}

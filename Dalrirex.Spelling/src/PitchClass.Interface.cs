/*
 * Spelled pitch class: a note name with an alteration in units of 1/AlterationFraction. It can be
 * placed into a range to make a Pitch, and it hashes a set of classes in an order-independent way.
 * Ordering and equality come from the shared pitch class comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IPitchClass
    :   Generic.IPitchClass
    ,   IAbstractlyConformedPitchSpace<Generic.IPitch, Generic.IInterval, Generic.IPitchClass, Generic.IIntervalClass>
    ,   IAbstractlyConformed<IPitch, IPitchClass>
    ,   IGetInversionalInvariant<IPitchClass>
    ,   IGetAlterationFraction
    ,   IComparable<IPitchClass>
    ,   IEquatable<IPitchClass>
{
    int Alteration { get; }
    /// <summary>
    /// Both explicit SetRange views route to the public member below, so a single construction path
    /// makes every Pitch.
    /// </summary>
    Generic.IPitch IAbstractlyConformed<Generic.IPitch, Generic.IPitchClass>.SetRange(int range) => SetRange(range);
    IPitch IAbstractlyConformed<IPitch, IPitchClass>.SetRange(int range) => SetRange(range);
    /// <summary>
    /// Builds a Pitch at the given range with the same note name, alteration and fraction.
    /// </summary>
    public new IPitch SetRange(int range)
    {
        return new Pitch(range, NoteName, Alteration, AlterationFraction);
    }

    /// <summary>
    /// Sorting before hashing makes the result depend only on which classes are present, not on
    /// their order; duplicates each add their hash again.
    /// </summary>
    int IGetInversionalInvariant<IPitchClass>.GetInversionalInvariant(IEnumerable<IPitchClass> pitchClasses)
    {
        HashCode hashCode = new();
        PitchClassEqualityComparer equalityComparer = PitchClassEqualityComparer.Instance;
        foreach (IPitchClass pitchClass in pitchClasses.Order(PitchClassComparer.Instance))
        {
            var pitchClassHash = equalityComparer.GetHashCode(pitchClass);
            hashCode.Add(pitchClassHash);
        }
        return hashCode.ToHashCode();
    }

    int IComparable<IPitchClass>.CompareTo(IPitchClass other) => PitchClassComparer.Instance.Compare(this, other);
    bool IEquatable<IPitchClass>.Equals(IPitchClass other) => PitchClassEqualityComparer.Instance.Equals(this, other);
}

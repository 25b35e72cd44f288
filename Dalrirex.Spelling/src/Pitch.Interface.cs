/*
 * Spelled pitch: a pitch class placed in a range. Because it already is an IPitchClass, conforming
 * returns the pitch itself, and ordering and equality come from the shared pitch comparers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IPitch
    :  Generic.IPitch 
    ,  IAbstractlyConformablePitchSpace<Generic.IPitch, Generic.IInterval, Generic.IPitchClass, Generic.IIntervalClass> 
    ,  IPitchClass
    ,  IAbstractlyConformedPitchSpace<Generic.IPitch, Generic.IInterval, Generic.IPitchClass, Generic.IIntervalClass>
    ,  IAbstractlyConformable<IPitch, IPitchClass>
    ,  IEquatable<IPitch>
    ,  IComparable<IPitch>
{
    int IComparable<IPitch>.CompareTo(IPitch other) => PitchComparer.Instance.Compare(this, other);
    bool IEquatable<IPitch>.Equals(IPitch other) => PitchEqualityComparer.Instance.Equals(this, other);
    /// <summary>
    /// The pitch is returned unchanged; only its pitch class view is used.
    /// </summary>
    IPitchClass IAbstractlyConformable<IPitch, IPitchClass>.Conform() => this;
}

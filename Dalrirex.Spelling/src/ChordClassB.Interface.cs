/*
 * Adds a spelled bass class to the chord class. The generic bass view and ordering and equality
 * all route through the shared bass-aware comparers.
 */
using System;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public interface IChordClassB 
    : Generic.IChordClassB
    , IChordClass
    , IChordClassB<IPitchClass>
    , IComparable<IChordClassB>
    , IEquatable<IChordClassB>
{
    /// <summary>
    /// The cast reaches the implementer's IGetBassClass&lt;IPitchClass&gt; member, and the generic
    /// view below returns that same value.
    /// </summary>
    new IPitchClass BassClass => ((IGetBassClass<IPitchClass>)this).BassClass;
    Generic.IPitchClass IGetBassClass<Generic.IPitchClass>.BassClass => BassClass;

    int IComparable<IChordClassB> .CompareTo(IChordClassB  other) => ChordClassBComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassB >.Equals(IChordClassB  other) => ChordClassBEqualityComparer.Instance.Equals(this, other);
}

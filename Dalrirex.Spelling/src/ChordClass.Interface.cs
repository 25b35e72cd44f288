/*
 * Narrows the generic chord class to spelled pitch classes. The tone classes are re-exposed as
 * spelled pitch classes, membership is tested by spelled pitch class equality, and ordering and
 * equality go to the shared chord class comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public interface IChordClass 
    :   Generic.IChordClass
    ,   IChordClass<IPitchClass>
    ,   IComparable<IChordClass>
    ,   IEquatable<IChordClass>
{
    /// <summary>
    /// The cast reaches the IChordClass&lt;IPitchClass&gt; member that implementers supply; the
    /// generic view below returns this same collection.
    /// </summary>
    new IReadOnlyCollection<IPitchClass> ToneClasses => ((IChordClass<IPitchClass>)this).ToneClasses;
    IReadOnlyCollection<Generic.IPitchClass> IChordClass<Generic.IPitchClass>.ToneClasses => ToneClasses;
    /// <summary>
    /// Returns true if any tone class equals the argument under spelled pitch class equality, and
    /// false for an empty collection.
    /// </summary>
    bool IChordClass<IPitchClass>.Contains(IPitchClass pitchClass) => ToneClasses.Any(t => PitchClassEqualityComparer.Instance.Equals(t, pitchClass));

    int IComparable<IChordClass> .CompareTo(IChordClass  other) => ChordClassComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClass >.Equals(IChordClass  other) => ChordClassEqualityComparer.Instance.Equals(this, other);
}

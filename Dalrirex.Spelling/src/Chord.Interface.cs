/*
 * Narrows the generic chord to spelled pitches. Default interface members re-expose tones, bass
 * and soprano as spelled pitches, and route each wider generic view through those members.
 * Ordering and equality are delegated to the shared chord comparers, so implementers only need to
 * supply the IChord<IPitch> members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IChord 
    :   Generic.IChord
    ,   IChordClassBS
    ,   IChordClassB
    ,   IChordClassS
    ,   IChord<IPitch>
    ,   IComparable<IChord>
    ,   IEquatable<IChord>
{
    /// <summary>
    /// The cast reaches the IChord&lt;IPitch&gt; member that implementers supply, and `new` hides
    /// the generic member so callers get spelled pitches without casting.
    /// </summary>
    new IReadOnlyList<IPitch> Tones => ((IChord<IPitch>)this).Tones;
    IReadOnlyList<Generic.IPitch> IChord<Generic.IPitch>.Tones => Tones;

    new IPitch Bass => ((IChord<IPitch>)this).Bass;
    Generic.IPitch IChord<Generic.IPitch>.Bass => Bass;
    /// <summary>
    /// The bass pitch itself serves as the bass class, since IPitch extends IPitchClass.
    /// </summary>
    Generic.IPitchClass IGetBassClass<Generic.IPitchClass>.BassClass => Bass;
    IPitchClass IGetBassClass<IPitchClass>.BassClass => Bass;

    new IPitch Soprano => ((IChord<IPitch>)this).Soprano;
    Generic.IPitch IChord<Generic.IPitch>.Soprano => Soprano;
    Generic.IPitchClass IGetSopranoClass<Generic.IPitchClass>.SopranoClass => Soprano;
    IPitchClass IGetSopranoClass<IPitchClass>.SopranoClass => Soprano;

    /// <summary>
    /// Membership uses spelled pitch equality rather than reference equality, and returns false
    /// when the tone list is empty.
    /// </summary>
    public new virtual bool Contains(IPitch tone) => Tones.Any(t => PitchEqualityComparer.Instance.Equals(t, tone));

    int IComparable<IChord>.CompareTo(IChord other) => ChordComparer.Instance.Compare(this, other);
    bool IEquatable<IChord>.Equals(IChord other) => ChordEqualityComparer.Instance.Equals(this, other);
}

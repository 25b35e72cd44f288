/*
 * Joins the spelled bass-and-soprano chord-class view to its Generic and Common counterparts.
 * Every ordering and equality check goes through two singleton comparers, which plug spelled
 * pitch-class comparison into shared base logic.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IChordClassBS
    : Dalrirex.Generic.IChordClassBS,
      IChordClassB,
      IChordClassS,
      Dalrirex.Common.IChordClassBS<IPitchClass>,
      IComparable<IChordClassBS>,
      IEquatable<IChordClassBS>
{
    /// <summary>
    /// Through this interface the order comes from the BS comparer. The same object compared as an
    /// IChordClassB or an IChordClassS uses that interface's own comparer instead.
    /// </summary>
    int IComparable<IChordClassBS>.CompareTo(IChordClassBS? other)
        => ChordClassBSComparer.Instance.Compare(this, other);

    bool IEquatable<IChordClassBS>.Equals(IChordClassBS? other)
        => ChordClassBSEqualityComparer.Instance.Equals(this, other);
}

public class ChordClassBSComparer : ChordClassBSComparerBase<IChordClassBS, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassBSComparer Instance = new();
}

public class ChordClassBSEqualityComparer : ChordClassBSEqualityComparerBase<IChordClassBS, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassBSEqualityComparer Instance = new();
}

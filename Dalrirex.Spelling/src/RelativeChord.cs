/*
 * Models a chord whose tones are spelled intervals rather than pitches. It narrows the tone list,
 * bass and soprano of the Generic and Common chord views to spelled intervals. Membership checks,
 * ordering and equality all compare tones with the interval comparers' singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChord
    : Dalrirex.Generic.IRelativeChord,
      Dalrirex.Common.IChord<IInterval>,
      IComparable<IRelativeChord>,
      IEquatable<IRelativeChord>
{
    IReadOnlyList<Dalrirex.Generic.IInterval> Dalrirex.Common.IChord<Dalrirex.Generic.IInterval>.Tones => Tones;
    new IReadOnlyList<IInterval> Tones => ((Dalrirex.Common.IChord<IInterval>)this).Tones;
    Dalrirex.Generic.IInterval Dalrirex.Common.IChord<Dalrirex.Generic.IInterval>.Bass => Bass;
    new IInterval Bass => ((Dalrirex.Common.IChord<IInterval>)this).Bass;
    Dalrirex.Generic.IInterval Dalrirex.Common.IChord<Dalrirex.Generic.IInterval>.Soprano => Soprano;
    new IInterval Soprano => ((Dalrirex.Common.IChord<IInterval>)this).Soprano;

    /// <summary>
    /// Scans Tones in order and stops at the first tone the interval equality comparer accepts, so
    /// a match depends on that comparer rather than on object identity. An empty tone list gives
    /// false, and the cost grows linearly with the number of tones.
    /// </summary>
    bool Contains(IInterval tone)
        => Tones.Any(t => IntervalEqualityComparer.Instance.Equals(t, tone));

    int IComparable<IRelativeChord>.CompareTo(IRelativeChord? other)
        => RelativeChordComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChord>.Equals(IRelativeChord? other)
        => RelativeChordEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordComparer : ChordComparerBase<IRelativeChord, IInterval>
{
    protected override IComparer<IInterval> _pitchComparer => IntervalComparer.Instance;
    public static readonly RelativeChordComparer Instance = new();
}

public class RelativeChordEqualityComparer : ChordEqualityComparerBase<IRelativeChord, IInterval>
{
    protected override IEqualityComparer<IInterval> _pitchEqualityComparer => IntervalEqualityComparer.Instance;
    public static readonly RelativeChordEqualityComparer Instance = new();
}

/*
 * Adds a bass interval class to the relative chord class and gives the combined type its own
 * ordering and equality through singleton comparers over spelled interval classes. The bass comes
 * only from the Common bass-class member an implementer supplies. The Generic and narrowed
 * properties forward to it.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChordClassB
    : Dalrirex.Generic.IRelativeChordClassB,
      IRelativeChordClass,
      Dalrirex.Common.IChordClassB<IIntervalClass>,
      IComparable<IRelativeChordClassB>,
      IEquatable<IRelativeChordClassB>
{
    Dalrirex.Generic.IIntervalClass Dalrirex.Common.IGetBassClass<Dalrirex.Generic.IIntervalClass>.BassClass => BassClass;

    new IIntervalClass BassClass => ((Dalrirex.Common.IGetBassClass<IIntervalClass>)this).BassClass;

    /// <summary>
    /// Ordering through this interface uses the bass-aware comparer. The same object compared as an
    /// IRelativeChordClass uses the plain chord-class comparer instead.
    /// </summary>
    int IComparable<IRelativeChordClassB>.CompareTo(IRelativeChordClassB? other)
        => IntervalChordClassBComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordClassB>.Equals(IRelativeChordClassB? other)
        => IntervalChordClassBEqualityComparer.Instance.Equals(this, other);
}

public class IntervalChordClassBComparer : ChordClassBComparerBase<IRelativeChordClassB, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly IntervalChordClassBComparer Instance = new();
}

public class IntervalChordClassBEqualityComparer : ChordClassBEqualityComparerBase<IRelativeChordClassB, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly IntervalChordClassBEqualityComparer Instance = new();
}

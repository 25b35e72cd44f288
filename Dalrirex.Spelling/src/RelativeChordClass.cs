/*
 * Models a chord class built from spelled interval classes. It narrows the Generic tone-class
 * collection to spelled interval classes read from the Common chord class. Membership, ordering
 * and equality each rely on interval-class comparer singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IRelativeChordClass
    : Dalrirex.Generic.IRelativeChordClass,
      Dalrirex.Common.IChordClass<IIntervalClass>,
      IComparable<IRelativeChordClass>,
      IEquatable<IRelativeChordClass>
{
    IReadOnlyCollection<Dalrirex.Generic.IIntervalClass> Dalrirex.Common.IChordClass<Dalrirex.Generic.IIntervalClass>.ToneClasses => ToneClasses;
    new IReadOnlyCollection<IIntervalClass> ToneClasses => ((Dalrirex.Common.IChordClass<IIntervalClass>)this).ToneClasses;

    /// <summary>
    /// Gives the Common membership check a default body: a linear scan of ToneClasses using the
    /// interval-class equality comparer. It returns false when the collection is empty.
    /// </summary>
    bool Dalrirex.Common.IChordClass<IIntervalClass>.Contains(IIntervalClass pitchClass)
        => ToneClasses.Any(t => IntervalClassEqualityComparer.Instance.Equals(t, pitchClass));

    int IComparable<IRelativeChordClass>.CompareTo(IRelativeChordClass? other)
        => RelativeChordClassComparer.Instance.Compare(this, other);

    bool IEquatable<IRelativeChordClass>.Equals(IRelativeChordClass? other)
        => RelativeChordClassEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClassComparer : ChordClassComparerBase<IRelativeChordClass, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly RelativeChordClassComparer Instance = new();
}

public class RelativeChordClassEqualityComparer : ChordClassEqualityComparerBase<IRelativeChordClass, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    /// <summary>
    /// The equality base takes an ordering of interval classes as well as an equality comparer, as
    /// the other chord-class equality comparers do.
    /// </summary>
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly RelativeChordClassEqualityComparer Instance = new();
}

/*
 * Exposes the soprano class of a spelled chord class and sends its ordering and equality to
 * singleton comparers over spelled pitch classes. An implementer provides only the Common soprano
 * class typed as a spelled pitch class. The Generic and narrowed properties both forward to it.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IChordClassS
    : Dalrirex.Generic.IChordClassS,
      IChordClass,
      Dalrirex.Common.IChordClassS<IPitchClass>,
      IComparable<IChordClassS>,
      IEquatable<IChordClassS>
{
    Dalrirex.Generic.IPitchClass Dalrirex.Common.IGetSopranoClass<Dalrirex.Generic.IPitchClass>.SopranoClass => SopranoClass;

    /// <summary>
    /// The cast to the Common interface reaches the implementer's member. Reading SopranoClass here
    /// without the cast would resolve back to this same property.
    /// </summary>
    new IPitchClass SopranoClass => ((Dalrirex.Common.IGetSopranoClass<IPitchClass>)this).SopranoClass;

    int IComparable<IChordClassS>.CompareTo(IChordClassS? other)
        => ChordClassSComparer.Instance.Compare(this, other);

    bool IEquatable<IChordClassS>.Equals(IChordClassS? other)
        => ChordClassSEqualityComparer.Instance.Equals(this, other);
}

public class ChordClassSComparer : ChordClassSComparerBase<IChordClassS, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassSComparer Instance = new();
}

public class ChordClassSEqualityComparer : ChordClassSEqualityComparerBase<IChordClassS, IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassSEqualityComparer Instance = new();
}

/*
 * Tests relative chord classes in the S view for equality through the shared S base, using
 * interval-class rules for the elements.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class IntervalChordClassSEqualityComparer : ChordClassSEqualityComparerBase<IRelativeChordClassS, IIntervalClass>
{
    public static readonly IntervalChordClassSEqualityComparer Instance = new IntervalChordClassSEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    /// <summary>
    /// This ordering agrees with the element equality, since both key on conformed degree change
    /// and then alteration.
    /// </summary>
    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

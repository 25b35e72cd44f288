/*
 * Tests relative chord classes in the R view for equality through the shared R base, using
 * interval-class rules for the elements.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class IntervalChordClassREqualityComparer : ChordClassREqualityComparerBase<IRelativeChordClassR, IIntervalClass>
{
    public static readonly IntervalChordClassREqualityComparer Instance = new IntervalChordClassREqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    /// <summary>
    /// This ordering matches the element equality, since both key on conformed degree change and
    /// then alteration.
    /// </summary>
    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

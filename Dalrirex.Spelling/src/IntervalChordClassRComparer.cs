/*
 * Orders relative chord classes in the R view by handing IntervalClassComparer to the shared R
 * comparer base as its element order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class IntervalChordClassRComparer : ChordClassRComparerBase<IRelativeChordClassR, IIntervalClass>
{
    public static readonly IntervalChordClassRComparer Instance = new IntervalChordClassRComparer();

    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

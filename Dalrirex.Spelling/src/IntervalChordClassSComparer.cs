/*
 * Orders relative chord classes in the S view by handing IntervalClassComparer to the shared S
 * comparer base as its element order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class IntervalChordClassSComparer : ChordClassSComparerBase<IRelativeChordClassS, IIntervalClass>
{
    public static readonly IntervalChordClassSComparer Instance = new IntervalChordClassSComparer();

    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

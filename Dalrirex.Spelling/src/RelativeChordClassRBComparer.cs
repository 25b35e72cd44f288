/*
 * Orders relative chord classes in the RB view by handing IntervalClassComparer to the shared RB
 * comparer base as its element order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeChordClassRBComparer : ChordClassRBComparerBase<IRelativeChordClassRB, IIntervalClass>
{
    public static readonly RelativeChordClassRBComparer Instance = new RelativeChordClassRBComparer();

    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

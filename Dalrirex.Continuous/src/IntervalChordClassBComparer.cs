/*
 * Orders IRelativeChordClassB values through ChordClassBComparerBase, giving it
 * IntervalClassComparer to order their interval classes; Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalChordClassBComparer : ChordClassBComparerBase<IRelativeChordClassB, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly IntervalChordClassBComparer Instance = new();
}

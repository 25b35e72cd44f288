/*
 * Orders IRelativeChordClassBS values through ChordClassBSComparerBase, giving it
 * IntervalClassComparer to order their interval classes; Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalChordClassBSComparer :
    ChordClassBSComparerBase<IRelativeChordClassBS, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly IntervalChordClassBSComparer Instance = new();
}

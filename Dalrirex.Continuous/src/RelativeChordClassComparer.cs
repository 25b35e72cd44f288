/*
 * Orders IRelativeChordClass values through ChordClassComparerBase, giving it
 * IntervalClassComparer to order their interval classes; Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeChordClassComparer : ChordClassComparerBase<IRelativeChordClass, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly RelativeChordClassComparer Instance = new();
}

/*
 * Tests IRelativeChordClass values for equality via ChordClassEqualityComparerBase, handing it
 * IntervalClassEqualityComparer to match interval classes and IntervalClassComparer to order them;
 * Instance is shared.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeChordClassEqualityComparer : ChordClassEqualityComparerBase<IRelativeChordClass, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly RelativeChordClassEqualityComparer Instance = new();
}

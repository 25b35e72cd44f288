/*
 * Tests IRelativeChordClassBS values for equality via ChordClassBSEqualityComparerBase, handing it
 * IntervalClassEqualityComparer to match interval classes and IntervalClassComparer to order them;
 * Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class IntervalChordClassBSEqualityComparer :
    ChordClassBSEqualityComparerBase<IRelativeChordClassBS, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
    public static readonly IntervalChordClassBSEqualityComparer Instance = new();
}

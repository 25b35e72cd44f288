/*
 * Tests relative chord classes in the BS view for equality through the shared BS base, with
 * interval-class equality for the elements.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeChordClassBSEqualityComparer : ChordClassBSEqualityComparerBase<IRelativeChordClassBS, IIntervalClass>
{
    public static readonly RelativeChordClassBSEqualityComparer Instance = new RelativeChordClassBSEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    /// <summary>
    /// Supplies the matching interval-class ordering alongside the equality rule.
    /// </summary>
    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

/*
 * Tests relative chord classes in the RB view for equality through the shared RB base, with
 * interval-class equality for the elements.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class RelativeChordClassRBEqualityComparer : ChordClassRBEqualityComparerBase<IRelativeChordClassRB, IIntervalClass>
{
    public static readonly RelativeChordClassRBEqualityComparer Instance = new RelativeChordClassRBEqualityComparer();

    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    /// <summary>
    /// Supplies the matching interval-class ordering alongside the equality rule.
    /// </summary>
    protected override System.Collections.Generic.IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;
}

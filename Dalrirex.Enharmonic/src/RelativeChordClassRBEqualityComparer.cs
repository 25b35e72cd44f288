/*
 * Equality for root-and-bass relative chord classes, exposed as one shared Instance; the base does
 * the chord-level work, and this class supplies the interval-class equality and ordering it needs.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordClassRBEqualityComparer<TEdo> : ChordClassRBEqualityComparerBase<IRelativeChordClassRB<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeChordClassRBEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

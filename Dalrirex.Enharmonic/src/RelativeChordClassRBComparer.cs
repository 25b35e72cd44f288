/*
 * Orders root-and-bass relative chord classes; the shared base does the chord-level comparison,
 * and this singleton supplies only the per-tone interval-class ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordClassRBComparer<TEdo> : ChordClassRBComparerBase<IRelativeChordClassRB<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeChordClassRBComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

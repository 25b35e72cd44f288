/*
 * Orders soprano-only relative chord classes through one shared Instance; the base compares
 * chords, and this class supplies the interval-class ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeChordClassSComparer<TEdo> : ChordClassSComparerBase<IRelativeChordClassS<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeChordClassSComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

/*
 * Orders spelled voice chord-class shapes. The interface's CompareTo calls its Instance, and the
 * base compares intervals with the spelled interval-class ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class VoiceChordClassShapeComparer<TEdo> : VoiceChordClassShapeComparerBase<IVoiceChordClassRShape<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassShapeComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

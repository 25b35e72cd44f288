/*
 * Decides the equality of spelled voice chord-class shapes for the interface's Equals. It gives
 * the generic base both the equality and the ordering of spelled interval classes.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class VoiceChordClassShapeEqualityComparer<TEdo>
    : VoiceChordClassShapeEqualityComparerBase<
          IVoiceChordClassRShape<TEdo>,
          IIntervalClass<TEdo>
      >
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer =>
        IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
    /// <summary>
    /// The interface's Equals goes through this single instance.
    /// </summary>
    public static readonly VoiceChordClassShapeEqualityComparer<TEdo> Instance =
        new();
}

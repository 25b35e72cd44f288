/*
 * A concrete spelled voice chord-class shape: a collection of interval classes built through New,
 * which the interface's Transpose uses. Its overrides give the base the spelled interval-class
 * equality and ordering.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class VoiceChordClassRShape<TEdo> :
    VoiceChordClassShapeBase<IIntervalClass<TEdo>>,
    IVoiceChordClassRShape<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }
    public static IVoiceChordClassRShape<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones) =>
        new VoiceChordClassRShape<TEdo>(tones);

    private VoiceChordClassRShape(IEnumerable<IIntervalClass<TEdo>> tones) : base(tones)
    {
        // The ratio is taken from the same tones the base already read, so a lazy sequence is
        // evaluated twice and must yield the same items.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }
}

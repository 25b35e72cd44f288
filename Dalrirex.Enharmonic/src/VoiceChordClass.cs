/*
 * Concrete chord class of pitch classes with no marked tone, created only through New. The base
 * class holds the tones, and the overrides set how tones match, how intervals match and how tones
 * are ordered.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class VoiceChordClass<TEdo>
    : VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
        IVoiceChordClass<TEdo>
    where TEdo : IEdo<TEdo>
{
    public static IVoiceChordClass<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones)
        => new VoiceChordClass<TEdo>(tones);

    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// The base gets null for its three further arguments. The ratio is taken from the tones
    /// argument itself, not from ToneClasses.
    /// </summary>
    private VoiceChordClass(IEnumerable<IPitchClass<TEdo>> tones) : base(tones, null, null, null)
        => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

    protected override IEqualityComparer<IPitchClass<TEdo>>
        ToneEqualityComparer => Enharmonic.PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IIntervalClass<TEdo>>
        IntervalEqualityComparer => Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IComparer<IPitchClass<TEdo>>
        Comparer => Enharmonic.PitchClassComparer<TEdo>.Instance;
}

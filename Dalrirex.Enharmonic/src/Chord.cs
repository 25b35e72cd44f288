/*
 * Builds an enharmonic chord from a sequence of pitches through the shared conformable chord base,
 * supplying that base with the pitch and pitch-class comparers, then computes and checks the
 * chord's equivalence ratio from its tone classes.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class Chord<TEdo> : ConformableChordBase<IPitch<TEdo>, IPitchClass<TEdo>>, IChord<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IPitch<TEdo>> ToneEqualityComparer => PitchEqualityComparer<TEdo>.Instance;

    protected override IComparer<IPitch<TEdo>> ToneComparer => PitchComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IChord<TEdo> New(IEnumerable<IPitch<TEdo>> pitches) => new Chord<TEdo>(pitches);

    private Chord(IEnumerable<IPitch<TEdo>> tones) : base(tones)
    {
        // The constructor body runs only after the base constructor has taken the tones, so
        // ToneClasses is read from the finished base state.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
}

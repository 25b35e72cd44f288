/*
 * A concrete spelled chord class with a root and a bass class, built on a shared voice-chord-class
 * base. The three overrides give that base the spelled pitch-class and interval-class comparers.
 * The explicit members forward each interface's root, bass and intervals to the one base value, so
 * every view of the object agrees.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public partial class VoiceChordClassRB<TEdo> :
    VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
    IVoiceChordClassRB<TEdo>
    where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer =>
        PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer =>
        IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer =>
        PitchClassComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }
    /// <summary>
    /// New lists the bass before the root, while the base constructor takes the root before the
    /// bass; the private constructor swaps them.
    /// </summary>
    public static IVoiceChordClassRB<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass,
        IPitchClass<TEdo> root
    ) =>
        new VoiceChordClassRB<TEdo>(tones, bassClass, root);
    /// <summary>
    /// The tones sequence is read twice, once by the base and once for the equivalence ratio, so it
    /// must yield the same items each time.
    /// </summary>
    private VoiceChordClassRB(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
        : base(tones, root, bassClass, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);

    IPitchClass<TEdo> IVoiceChordClassRB<TEdo>.BassClass => base.BassClass;
    IPitchClass<TEdo> IVoiceChordClassR<TEdo>.Root => base.Root;
    IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => base.BassClass;
    IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass => base.BassClass;
    IPitchClass<TEdo> IChordClassR<TEdo>.Root => base.Root;
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => base.Intervals;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => base.Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(
        IIntervalClass<TEdo> intervalClass
    ) =>
        base.ContainsInterval(intervalClass);
    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => base.Root;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;
}

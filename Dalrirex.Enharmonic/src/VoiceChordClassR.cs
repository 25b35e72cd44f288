/*
 * Holds a rooted chord of pitch classes with no bass, built only through New. Storage and interval
 * handling come from VoiceChordClassBase, steered by the pitch-class and interval-class comparers
 * overridden here. The constructor also derives the chord's equivalence ratio from its tones. The
 * explicit interface members all forward to the base Root and Intervals, so every view sees one
 * value.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class VoiceChordClassR<TEdo> : VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassR<TEdo>
    where TEdo : IEdo<TEdo>
{

    /// <summary>
    /// These overrides tell the base class how to match tones and intervals and how to order tones.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Hides the base EquivalenceRatio with new, so code typed as the base class reads the base
    /// property instead.
    /// </summary>
    public new Fraction EquivalenceRatio { get; }

    public static IVoiceChordClassR<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
    {
        return new VoiceChordClassR<TEdo>(tones, root);
    }

    /// <summary>
    /// The third base argument is the bass, passed as null here; VoiceChordClassRB passes its bass
    /// in that place.
    /// </summary>
    private VoiceChordClassR(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
        : base(tones, root, null, null)
    {
        // The tones sequence is enumerated again after the base constructor, so a lazy sequence
        // such as the Select from Transpose runs twice.
        EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio(tones);
    }

    #region interface implementations

    /// <summary>
    /// Every interface view of Root and Intervals resolves to the same base members.
    /// </summary>
    IPitchClass<TEdo> IVoiceChordClassR<TEdo>.Root => Root;

    IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;

    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;

    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);

    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => Root;

    #endregion interface implementations

}

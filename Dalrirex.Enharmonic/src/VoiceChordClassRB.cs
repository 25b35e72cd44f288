/*
 * Holds a rooted chord of pitch classes that also has a bass class, built only through New.
 * VoiceChordClassBase stores the tones, root and bass and handles intervals, using the comparers
 * overridden here. The constructor derives an equivalence ratio from the tones. The explicit
 * interface members forward to the base Root, BassClass and Intervals, so every view agrees.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public partial class VoiceChordClassRB<TEdo> : VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IVoiceChordClassRB<TEdo>
    where TEdo : IEdo<TEdo>
{

    /// <summary>
    /// These comparers set how the base class matches tones and intervals and orders tones.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Hides the base property with new, so code typed as the base class reads the base value
    /// instead.
    /// </summary>
    public new Fraction EquivalenceRatio { get; }

    /// <summary>
    /// Takes the bass before the root, and the constructor reorders them for the base call.
    /// </summary>
    public static IVoiceChordClassRB<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
    {
        return new VoiceChordClassRB<TEdo>(tones, bassClass, root);
    }

    /// <summary>
    /// The base expects the root before the bass, the reverse of this constructor's parameters.
    /// </summary>
    private VoiceChordClassRB(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
        : base(tones, root, bassClass, null)
    {
        // Enumerates tones a second time after the base constructor has read them.
        EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio(tones);
    }

    #region interface implementations

    /// <summary>
    /// Each of these members exists only to satisfy one interface, and all return the same base
    /// BassClass or Root.
    /// </summary>
    IPitchClass<TEdo> IVoiceChordClassRB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IVoiceChordClassR<TEdo>.Root => Root;

    IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;

    IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;

    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;

    /// <summary>
    /// Both interval views return the base Intervals, and ContainsInterval uses the base check.
    /// </summary>
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;

    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);

    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => Root;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;

    #endregion interface implementations

}

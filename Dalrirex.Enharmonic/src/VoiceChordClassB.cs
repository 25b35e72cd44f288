/*
 * Holds a chord as pitch classes with a chosen bass class and no soprano, built only through New
 * because the constructor is private. The base class is given the pitch-class and interval-class
 * comparer singletons for tone equality, interval equality and ordering. The equivalence ratio is
 * taken from the tones when the object is built.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Describes a voice-leadable chord with bass in pitch classes
/// </summary>
public class VoiceChordClassB<TEdo>
    :
        VoiceChordClassBase<
            IPitchClass<TEdo>,
            IIntervalClass<TEdo>>
    ,
        IVoiceChordClassB<TEdo>
    where
        TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer
        => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer
        => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IComparer<IPitchClass<TEdo>> Comparer
        => PitchClassComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// Creates chord class with bass given
    /// </summary>
    public static IVoiceChordClassB<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass)
        => new VoiceChordClassB<TEdo>(tones, bassClass);

    /// <summary>
    /// Passes null where VoiceChordClassBS passes its soprano class.
    /// </summary>
    private VoiceChordClassB(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass)
        : base(tones, null, bassClass, null)
    {
        // Computed from the tones only, so the bass class plays no part.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }

    #region Explicit interface implementations

    /// <summary>
    /// All three interface views return the same inherited bass class.
    /// </summary>
    IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;

    #endregion Explicit interface implementations
}

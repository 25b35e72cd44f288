/*
 * Provides an immutable voiced chord-class shape built from interval classes, together with a
 * comparer and an equality comparer for such shapes. Construction goes through the static New
 * factory. It hands the tones to the shared shape base class and then derives the equivalence
 * ratio from those same tones. The base gets its interval-class comparers through overridden
 * properties. The two comparer classes plug the same interval-class comparers into their generic
 * bases, and each exposes a single shared Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;
using DalrirexIntervalClass = Dalrirex.Continuous.IIntervalClass;

using DalrirexPitch = Dalrirex.Continuous.IPitch;
using DalrirexPitchClass = Dalrirex.Continuous.IPitchClass;
using DalrirexInterval = Dalrirex.Continuous.IInterval;
using DalrirexChord = Dalrirex.Continuous.IChord;
using DalrirexVoiceChord = Dalrirex.Continuous.IVoiceChord;
using DalrirexChordClass = Dalrirex.Continuous.IChordClass;
using DalrirexChordClassB = Dalrirex.Continuous.IChordClassB;
using DalrirexChordClassS = Dalrirex.Continuous.IChordClassS;
using DalrirexChordClassBS = Dalrirex.Continuous.IChordClassBS;
using DalrirexVoiceChordClass = Dalrirex.Continuous.IVoiceChordClass;
using DalrirexVoiceChordClassB = Dalrirex.Continuous.IVoiceChordClassB;
using DalrirexVoiceChordClassS = Dalrirex.Continuous.IVoiceChordClassS;
using DalrirexVoiceChordClassBS = Dalrirex.Continuous.IVoiceChordClassBS;
using DalrirexContinuous = Dalrirex.Continuous.Op;


namespace Dalrirex.Enharmonic;

/// <summary>
/// An immutable equal-tempered voiced chord class R-shape.
/// </summary>
/// <remarks>
/// Use <see cref="New"/> to instantiate.
/// </remarks>
public class VoiceChordClassRShape<TEdo>
    :
        VoiceChordClassShapeBase<IIntervalClass<TEdo>>
    ,
        IVoiceChordClassRShape<TEdo>
where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The constructor is private, so this factory is the only way to create an instance.
    /// </summary>
    public static IVoiceChordClassRShape<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones)
        => new VoiceChordClassRShape<TEdo>(tones);

    private VoiceChordClassRShape(IEnumerable<IIntervalClass<TEdo>> tones)
    : base(tones)
    {
        // Computed once from the tones at construction, so EquivalenceRatio is a stored value and
        // is not recomputed on each read.
        EquivalenceRatio = DalrirexContinuous.GetAndValidateEquivalenceRatio(tones);
    }

    /// <summary>
    /// This override and the next tell the base how to test and how to order the interval-class
    /// tones.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }
}


/// <summary>
/// Comparer for <see cref="IVoiceChordClassRShape{TEdo}"/> that does not depend on bass or tags.
/// </summary>
public class VoiceChordClassShapeComparer<TEdo>
    :
        VoiceChordClassShapeComparerBase<IVoiceChordClassRShape<TEdo>, IIntervalClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// One shared instance serves all callers. The class adds no state of its own.
    /// </summary>
    public static readonly VoiceChordClassShapeComparer<TEdo> Instance = new();

    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
/// <summary>
/// Equality comparer for <see cref="IVoiceChordClassRShape{TEdo}"/> that does not depend on bass or tags.
/// </summary>
public class VoiceChordClassShapeEqualityComparer<TEdo>
    :
        VoiceChordClassShapeEqualityComparerBase<IVoiceChordClassRShape<TEdo>, IIntervalClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassShapeEqualityComparer<TEdo> Instance = new();

    /// <summary>
    /// The equality base receives both an equality comparer and an ordering for interval classes.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}

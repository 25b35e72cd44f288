/*
 * Declares the interface and class for a chord of pitch classes with both a bass class and a
 * soprano class. The interface's default Transpose, SetBass and SetSoprano never change the chord.
 * They read the three parts through casts to the narrower interfaces and hand them to
 * VoiceChordClassBS.New, with one part replaced or every part moved by the same interval class.
 * The class stores the parts through its base, using the pitch-class and interval-class comparer
 * singletons, and works out the equivalence ratio from the tones.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

/// <summary>
/// Describes a voice-leadable chord with bass and soprano in pitch classes
/// </summary>
public interface IVoiceChordClassBS<TEdo> 
    :
        IVoiceChordClassB<TEdo>
    ,
        IVoiceChordClassS<TEdo>
    ,
        IChordClassBS<TEdo>
    ,
        Dalrirex.Common.IVoiceChordClassBS<IPitchClass<TEdo>>
    ,
        ITransposable<IIntervalClass<TEdo>, IVoiceChordClassBS<TEdo>>
    ,
        IComparable<IVoiceChordClassBS<TEdo>>
    ,
        IEquatable<IVoiceChordClassBS<TEdo>>
    where
        TEdo : 
            IEdo<TEdo>

{
    /// <summary>
    /// Bass and soprano move by the same interval class as the tones, so they keep their places
    /// relative to the chord.
    /// </summary>
    new IVoiceChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => VoiceChordClassBS<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
            ((IVoiceChordClassB<TEdo>)this).BassClass.Transpose(interval),
            ((IVoiceChordClassS<TEdo>)this).SopranoClass.Transpose(interval));

    /// <summary>
    /// Only the bass is swapped; tones and soprano are passed through unchanged.
    /// </summary>
    new IVoiceChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass)
        => VoiceChordClassBS<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses,
            bass,
            ((IVoiceChordClassS<TEdo>)this).SopranoClass);

    /// <summary>
    /// Only the soprano is swapped; tones and bass class are kept.
    /// </summary>
    new IVoiceChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano)
        => VoiceChordClassBS<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses,
            ((IVoiceChordClassB<TEdo>)this).BassClass,
            soprano);

    /// <summary>
    /// CompareTo and Equals use the BS comparer singletons, so interface comparisons match those
    /// made directly with the comparers.
    /// </summary>
    int IComparable<IVoiceChordClassBS<TEdo>>.CompareTo(IVoiceChordClassBS<TEdo>? other)
        => VoiceChordClassBSComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassBS<TEdo>>.Equals(IVoiceChordClassBS<TEdo>? other)
        => VoiceChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);

    IVoiceChordClassBS<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassBS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
}

public class VoiceChordClassBS<TEdo>
    :
        VoiceChordClassBase<
            IPitchClass<TEdo>,
            IIntervalClass<TEdo>>
    ,
        IVoiceChordClassBS<TEdo>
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

    public static IVoiceChordClassBS<TEdo> New(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass,
        IPitchClass<TEdo> sopranoClass)
        => new VoiceChordClassBS<TEdo>(tones, bassClass, sopranoClass);

    /// <summary>
    /// Private, so New is the only way to build one. The base receives tones, bass and soprano,
    /// with null in its second slot as in VoiceChordClassB.
    /// </summary>
    private VoiceChordClassBS(
        IEnumerable<IPitchClass<TEdo>> tones,
        IPitchClass<TEdo> bassClass,
        IPitchClass<TEdo> sopranoClass)
        : base(tones, null, bassClass, sopranoClass)
    {
        // Computed from the tones only; bass and soprano classes play no part.
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }

    #region Explicit interface implementations

    /// <summary>
    /// Each interface view returns the same inherited value, so bass and soprano read alike through
    /// any of them.
    /// </summary>
    IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => SopranoClass;
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => SopranoClass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => SopranoClass;

    #endregion Explicit interface implementations
}

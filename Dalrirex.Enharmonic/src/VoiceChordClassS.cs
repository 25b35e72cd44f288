/*
 * Defines an equal-tempered voiced chord class of pitch classes that also records a soprano class.
 * An interface supplies default behaviour, and an immutable class holds the data. Transposing
 * moves every tone class and the soprano class by the same interval class. SetBass turns the shape
 * into a bass-and-soprano chord class with the same tones and soprano. The class stores tones and
 * soprano in its generic base, derives the equivalence ratio from the tones, and answers every
 * soprano-class view from the base value.
 */
using System.Linq;
using System;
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
/// An immutable voice-level equal-tempered chord class S shape.
/// </summary>
public interface IVoiceChordClassS<TEdo>
    : IVoiceChordClass<TEdo>, IChordClassS<TEdo>, Dalrirex.Common.IVoiceChordClassS<IPitchClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IVoiceChordClassS<TEdo>>, IComparable<IVoiceChordClassS<TEdo>>, IEquatable<IVoiceChordClassS<TEdo>>
where TEdo : IEdo<TEdo>
{
    #region IChordClassS
    /// <summary>
    /// Narrows the inherited soprano class to IPitchClass&lt;TEdo&gt; by reading the
    /// IGetSopranoClass view. The class below implements that view from its base.
    /// </summary>
    new IPitchClass<TEdo> SopranoClass => ((IGetSopranoClass<IPitchClass<TEdo>>)this).SopranoClass;

    /// <summary>
    /// Forwards the generic transposable contract to the member below, so both calls give the same
    /// result.
    /// </summary>
    IVoiceChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassS<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
        => Transpose(interval);
    /// <summary>
    /// The soprano class is transposed along with the tones so it stays in step with them. This
    /// calls the public constructor directly rather than New.
    /// </summary>
    new IVoiceChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => new VoiceChordClassS<TEdo>(ToneClasses.Select(p => p.Transpose(interval)), SopranoClass.Transpose(interval));
    #endregion

    #region IVoiceChordClassS

    /// <summary>
    /// Tones and soprano are carried over unchanged. The bass is passed straight to
    /// VoiceChordClassBS.New with no check here.
    /// </summary>
    new IVoiceChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass) =>
        VoiceChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);

    #endregion
    int IComparable<IVoiceChordClassS<TEdo>>.CompareTo(IVoiceChordClassS<TEdo>? other)
        => VoiceChordClassSComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassS<TEdo>>.Equals(IVoiceChordClassS<TEdo>? other)
        => VoiceChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/// <summary>
/// An immutable voice-level equal-tempered chord class S shape.
/// </summary>
/// <remarks>
/// Use <see cref="New"/> to instantiate.
/// </remarks>
public class VoiceChordClassS<TEdo>
    :
        VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>
    ,
        IVoiceChordClassS<TEdo>
where TEdo : IEdo<TEdo>
{
    public static IVoiceChordClassS<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> sopranoClass)
        => new VoiceChordClassS<TEdo>(tones, sopranoClass);

    /// <summary>
    /// Public, unlike the R-shape constructors, which lets Transpose in the interface build
    /// instances directly.
    /// </summary>
    public VoiceChordClassS(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> sopranoClass)
    : base(tones, sopranoClass: sopranoClass)
    {
        // Derived from the tones alone; the soprano class plays no part in the ratio.
        EquivalenceRatio = DalrirexContinuous.GetAndValidateEquivalenceRatio(tones);
    }

    /// <summary>
    /// These three overrides give the base its equality tests for tones and intervals and its
    /// ordering for tones.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// All three explicit soprano-class views return the value stored by the base, so every
    /// interface path yields the same pitch class.
    /// </summary>
    IPitchClass<TEdo> IVoiceChordClassS<TEdo>.SopranoClass => base.SopranoClass;
    IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;

    public Fraction EquivalenceRatio { get; }
}


/// <summary>
/// Comparer for <see cref="IVoiceChordClassS{TEdo}"/>.
/// </summary>
public class VoiceChordClassSComparer<TEdo>
    :
        VoiceChordClassSComparerBase<IVoiceChordClassS<TEdo>, IPitchClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassSComparer<TEdo> Instance = new();
    /// <summary>
    /// Supplies the pitch-class ordering that the S comparer base uses.
    /// </summary>
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

/// <summary>
/// Equality comparer for <see cref="IVoiceChordClassS{TEdo}"/>.
/// </summary>
public class VoiceChordClassSEqualityComparer<TEdo>
    :
        VoiceChordClassSEqualityComparerBase<IVoiceChordClassS<TEdo>, IPitchClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassSEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// Supplies the pitch-class equality that the S equality base uses.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
}

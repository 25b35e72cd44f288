/*
 * Defines the bass-carrying variant of the interval-class R-shape. An interface supplies default
 * members that turn the shape into concrete chord classes, and an immutable class stores the
 * intervals plus an interval to the bass. AbsolutelyFrom and RelativelyTo both transpose the given
 * root by every interval and by IntervalToBass. This produces the tones and the bass of the new
 * chord, and the root is passed along too. SetBass rebuilds the shape with a new bass, and
 * ordering and equality go through comparer singletons.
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
/// An immutable equal-tempered voiced chord class R B-shape.
/// </summary>
public interface IVoiceChordClassRShapeB<TEdo>
    : IVoiceChordClassRShape<TEdo>, IVoiceChordClassShapeB<IIntervalClass<TEdo>>, IComparable<IVoiceChordClassRShapeB<TEdo>>, IEquatable<IVoiceChordClassRShapeB<TEdo>>
where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Select passes root.Transpose as a method group, so tone order follows Intervals. For
    /// example, with intervals {0, 4, 7} and an IntervalToBass of 4, the tones are root transposed
    /// by 0, 4 and 7, and the bass is root transposed by 4.
    /// </summary>
    IVoiceChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
        => VoiceChordClassRB<TEdo>.New(Intervals.Select(root.Transpose), root.Transpose(IntervalToBass), root);
    /// <summary>
    /// Mirrors AbsolutelyFrom, but each tone becomes an interval placed on the given root instead
    /// of a pitch class.
    /// </summary>
    IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
        => RelativeChordClassRB<TEdo>.New(Intervals.Select(root.Transpose), root.Transpose(IntervalToBass), root);

    /// <summary>
    /// Keeps the same intervals and replaces only the bass. The new instance recomputes its
    /// equivalence ratio from those intervals.
    /// </summary>
    new IVoiceChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
        => VoiceChordClassRShapeB<TEdo>.New(Intervals, bass);

    /// <summary>
    /// Delegates to the B-shape comparer singleton, just as Equals below delegates to its equality
    /// counterpart.
    /// </summary>
    int IComparable<IVoiceChordClassRShapeB<TEdo>>.CompareTo(IVoiceChordClassRShapeB<TEdo>? other)
        => VoiceChordClassShapeBComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassRShapeB<TEdo>>.Equals(IVoiceChordClassRShapeB<TEdo>? other)
        => VoiceChordClassShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}



/// <summary>
/// An immutable equal-tempered voiced chord class R B-shape.
/// </summary>
/// <remarks>
/// Use <see cref="New"/> to instantiate.
/// </remarks>
public class VoiceChordClassRShapeB<TEdo>
    :
        VoiceChordClassShapeBase<IIntervalClass<TEdo>>
    ,
        IVoiceChordClassRShapeB<TEdo>
where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The only way to create an instance, since the constructor is private.
    /// </summary>
    public static IVoiceChordClassRShapeB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
        => new VoiceChordClassRShapeB<TEdo>(tones, bass);

    private VoiceChordClassRShapeB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass)
    : base(tones, bass)
    {
        // The ratio depends only on the tones, not on the bass.
        EquivalenceRatio = DalrirexContinuous.GetAndValidateEquivalenceRatio(tones);
    }

    /// <summary>
    /// Explicit implementation that forwards to the IntervalToBass already on this class, so the
    /// interface view and the class agree.
    /// </summary>
    IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
    protected override IEqualityComparer<IIntervalClass<TEdo>> EqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

    public Fraction EquivalenceRatio { get; }
}

/// <summary>
/// Comparer for <see cref="IVoiceChordClassRShapeB{TEdo}"/> that does not depend on tags.
/// </summary>
public class VoiceChordClassShapeBComparer<TEdo>
    :
        VoiceChordClassShapeBComparerBase<IVoiceChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// One shared comparer, which orders shapes using interval-class comparison.
    /// </summary>
    public static readonly VoiceChordClassShapeBComparer<TEdo> Instance = new();

    protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

/// <summary>
/// Equality comparer for <see cref="IVoiceChordClassRShapeB{TEdo}"/> that does not depend on tags.
/// </summary>
public class VoiceChordClassShapeBEqualityComparer<TEdo>
    :
        VoiceChordClassShapeBEqualityComparerBase<IVoiceChordClassRShapeB<TEdo>, IIntervalClass<TEdo>>
where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordClassShapeBEqualityComparer<TEdo> Instance = new();

    /// <summary>
    /// The B-shape equality base is given both an equality comparer and an ordering for the
    /// interval classes.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}

/*
 * Models a chord class of interval classes relative to some reference, with a known soprano class,
 * and the moves between representations: transposing, anchoring to an absolute pitch class,
 * re-expressing relative to another interval, and adding a bass. Each move maps every tone class
 * and the soprano with the same operation, so the two stay consistent. RelativeChordClassS stores
 * the data through ChordClassBase and derives EquivalenceRatio from the tones.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordClassS<TEdo> : IRelativeChordClassS, IRelativeChordClass<TEdo>, Common.IChordClassS<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClassS<TEdo>>,
    IComparable<IRelativeChordClassS<TEdo>>, IEquatable<IRelativeChordClassS<TEdo>>
    where TEdo : IEdo<TEdo>
{
    Continuous.IIntervalClass IGetSopranoClass<Continuous.IIntervalClass>.SopranoClass => SopranoClass;
    new IIntervalClass<TEdo> SopranoClass => ((IGetSopranoClass<IIntervalClass<TEdo>>)this).SopranoClass;

    IRelativeChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

    new IRelativeChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        // Builds through the public constructor rather than New; both reach the same constructor.
        return new RelativeChordClassS<TEdo>(ToneClasses.Select(p => p.Transpose(interval)), SopranoClass.Transpose(interval));
    }
    #region absolute/relative switch
    IChordClassS<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
    {
        // pitch.Transpose adds each interval class to the given pitch class, turning the relative
        // chord class into an absolute one anchored at that pitch.
        return new ChordClassS<TEdo>(ToneClasses.Select(pitch.Transpose), pitch.Transpose(SopranoClass));
    }
    IRelativeChordClassS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);

    IRelativeChordClassS<TEdo> RelativelyTo(IIntervalClass<TEdo> interval)
    {
        // Each tone class, and the soprano, is replaced by the interval from the given interval to
        // it, so that interval becomes the new reference.
        return RelativeChordClassS<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(SopranoClass));
    }
    #endregion
    IRelativeChordClassBS<TEdo> SetBass(IIntervalClass<TEdo> bass)
    {
        // Tones and soprano are kept as they are; only the bass is added, producing the
        // bass-and-soprano variant.
        return RelativeChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);
    }

    #region IComparable<IRelativeChordClassS<TEdo>>
    int IComparable<IRelativeChordClassS<TEdo>>.CompareTo(IRelativeChordClassS<TEdo>? other)
    {
        return RelativeChordClassSComparer<TEdo>.Instance.Compare(this, other);
    }
    #endregion

    #region IEquatable<IRelativeChordClassS<TEdo>>
    bool IEquatable<IRelativeChordClassS<TEdo>>.Equals(IRelativeChordClassS<TEdo>? other)
    {
        return RelativeChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    #endregion
}

public class RelativeChordClassS<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassS<TEdo> where TEdo : IEdo<TEdo>
{
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassS<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> soprano)
    {
        return new RelativeChordClassS<TEdo>(tones, soprano);
    }
    /// <summary>
    /// Unlike the root-and-bass variant, the constructor is public; only the soprano slot of the
    /// base is filled, and root and bass stay null.
    /// </summary>
    public RelativeChordClassS(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> soprano) :
        base(tones, null, null, soprano)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }
#pragma warning disable IDE0051 // Remove unused private members
    IIntervalClass<TEdo> IRelativeChordClassS<TEdo>.SopranoClass => SopranoClass;
    IIntervalClass<TEdo> IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => SopranoClass;
#pragma warning restore IDE0051 // Remove unused private members
}

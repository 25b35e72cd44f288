/*
 * Combines a bass and a soprano on a chord class of intervals. IRelativeChordClassBS inherits both
 * IRelativeChordClassB and IRelativeChordClassS, and its new members hide their versions so each
 * result is again an IRelativeChordClassBS carrying both voices. Every conversion applies the same
 * step to the tones, the bass and the soprano, which keeps the three consistent.
 * RelativeChordClassBS is the implementation and is built through New with tones, bass and soprano
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Continuous;

public interface IRelativeChordClassBS :
    IRelativeChordClassB,
    IRelativeChordClassS,
    Common.IChordClassBS<IIntervalClass>,
    Common.ITransposable<IIntervalClass, IRelativeChordClassBS>,
    IComparable<IRelativeChordClassBS>,
    IEquatable<IRelativeChordClassBS>
{
    /// <summary>
    /// Shifts the tones, the bass and the soprano by the same interval, so the spacing between them
    /// is unchanged.
    /// </summary>
    IRelativeChordClassBS Common.ITransposable<IIntervalClass, IRelativeChordClassBS>.Transpose(IIntervalClass interval)
    {
        return RelativeChordClassBS.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval),
            SopranoClass.Transpose(interval));
    }
    
    /// <summary>
    /// Transposing pitch by each interval, by the bass and by the soprano gives an IChordClassBS
    /// placed on that pitch.
    /// </summary>
    public new IChordClassBS AbsolutelyFrom(IPitchClass pitch)
    {
        return ChordClassBS.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass), pitch.Transpose(SopranoClass));
    }
    
    /// <summary>
    /// RelativelyToBass and RelativelyToSoprano both go through RelativelyTo, and differ only in
    /// which of the two voices becomes the reference.
    /// </summary>
    public new IRelativeChordClassBS RelativelyToBass()
    {
        return RelativelyTo(BassClass);
    }

    public new IRelativeChordClassBS RelativelyToSoprano()
    {
        return RelativelyTo(SopranoClass);
    }
    
    public new IRelativeChordClassBS RelativelyTo(IIntervalClass interval)
    {
        return RelativeChordClassBS.New(
            ToneClasses.Select(interval.GetIntervalTo),
            interval.GetIntervalTo(BassClass),
            interval.GetIntervalTo(SopranoClass));
    }

    /// <summary>
    /// SetBass and SetSoprano each replace one voice and carry the tones and the other voice over
    /// unchanged.
    /// </summary>
    public new IRelativeChordClassBS SetBass(IIntervalClass bass)
    {
        return RelativeChordClassBS.New(this.ToneClasses, bass, this.SopranoClass);
    }

    public new IRelativeChordClassBS SetSoprano(IIntervalClass soprano)
    {
        return RelativeChordClassBS.New(this.ToneClasses, this.BassClass, soprano);
    }
    
    int IComparable<IRelativeChordClassBS>.CompareTo(IRelativeChordClassBS? other) => 
        IntervalChordClassBSComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordClassBS>.Equals(IRelativeChordClassBS? other) => 
        IntervalChordClassBSEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClassBS:
    Common.ChordClassBase<IIntervalClass, IIntervalClass>,
    IRelativeChordClassBS
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;

    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer =>
        IntervalClassEqualityComparer.Instance;

    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
    
    public Dalrirex.Infra.Fraction EquivalenceRatio { get; }
    
    public static IRelativeChordClassBS New(
        IEnumerable<IIntervalClass> tones,
        IIntervalClass bass,
        IIntervalClass soprano) =>
        new RelativeChordClassBS(tones, bass, soprano);

    /// <summary>
    /// The base gets null for the root, then the bass, then the soprano. The equivalence ratio is
    /// taken from the tones alone.
    /// </summary>
    private RelativeChordClassBS(
        IEnumerable<IIntervalClass> tones,
        IIntervalClass? bass,
        IIntervalClass soprano)
        : base(tones, null,
            bass,
            soprano)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }

    IIntervalClass? Common.IGetBassClass<IIntervalClass>.BassClass => BassClass;

    IIntervalClass? Common.IGetSopranoClass<IIntervalClass>.SopranoClass => SopranoClass;
}

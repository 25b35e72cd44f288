/*
 * Adds a bass interval to a chord class of intervals. The default methods keep the bass tied to
 * the tones: Transpose, AbsolutelyFrom and RelativelyTo apply the same operation to the tones and
 * to the bass, and RelativelyToBass re-measures everything from the bass itself. The new members
 * hide those of IRelativeChordClass so their results keep the bass. SetRoot instead yields an
 * IRelativeChordClassRB that carries this bass and the given root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Continuous;

public interface IRelativeChordClassB :
    IRelativeChordClass,
    Common.IChordClassB<IIntervalClass>,
    Common.ITransposable<IIntervalClass, IRelativeChordClassB>,
    IComparable<IRelativeChordClassB>,
    IEquatable<IRelativeChordClassB>
{
    IRelativeChordClassB Common.ITransposable<IIntervalClass, IRelativeChordClassB>.Transpose(IIntervalClass interval)
    {
        return RelativeChordClassB.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval));
    }
    /// <summary>
    /// Each interval and the bass are turned into pitch classes by transposing pitch, giving an
    /// IChordClassB placed on that pitch.
    /// </summary>
    public new IChordClassB AbsolutelyFrom(IPitchClass pitch)
    {
        return ChordClassB.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass));
    }
    
    /// <summary>
    /// Passes the bass as the reference, so the tones are measured from the bass, and the bass in
    /// the result is the interval from the bass to itself.
    /// </summary>
    public new IRelativeChordClassB RelativelyToBass()
    {
        return RelativelyTo(BassClass);
    }
    
    public new IRelativeChordClassB RelativelyTo(IIntervalClass pitch)
    {
        return RelativeChordClassB.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(BassClass));
    }

    public new IRelativeChordClassRB SetRoot(IIntervalClass root)
    {
        return RelativeChordClassRB.New(this.ToneClasses, this.BassClass, root);
    }

    /// <summary>
    /// Keeps the tones and puts the new bass in place of the old one, which is dropped.
    /// </summary>
    public new IRelativeChordClassB SetBass(IIntervalClass bass)
    {
        return RelativeChordClassB.New(this.ToneClasses, bass);
    }
    
    int IComparable<IRelativeChordClassB>.CompareTo(IRelativeChordClassB? other) => 
        IntervalChordClassBComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordClassB>.Equals(IRelativeChordClassB? other) => 
        IntervalChordClassBEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClassB :
    Common.ChordClassBase<IIntervalClass, IIntervalClass>,
    IRelativeChordClassB,
    Common.IChordClassB<IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;

    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer =>
        IntervalClassEqualityComparer.Instance;

    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
    
    public Dalrirex.Infra.Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassB New(IEnumerable<IIntervalClass> tones, IIntervalClass bass) =>
        new RelativeChordClassB(tones, bass);
    
    /// <summary>
    /// The base receives null for root and soprano, with the bass in the middle slot. The
    /// equivalence ratio comes from the tones only.
    /// </summary>
    private RelativeChordClassB(
        IEnumerable<IIntervalClass> tones,
        IIntervalClass bass)
        : base(tones, null,
            bass,
            null)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }

    IIntervalClass? Common.IGetBassClass<IIntervalClass>.BassClass => BassClass;
}

/*
 * Represents a chord class whose tones are interval classes rather than pitch classes, with no
 * root, bass or soprano, and converts it to other forms. The IRelativeChordClass default methods
 * return new objects. Transpose shifts every interval, AbsolutelyFrom places the chord on a
 * concrete pitch, and RelativelyTo re-measures it from another interval. SetRoot, SetBass and
 * SetSoprano wrap the same tones in a richer chord class. RelativeChordClass is the plain
 * implementation and is created through New.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public interface IRelativeChordClass :
    Common.IChordClass<IIntervalClass>,
    Common.ITransposable<IIntervalClass, IRelativeChordClass>,
    IComparable<IRelativeChordClass>,
    IEquatable<IRelativeChordClass>
{
    Dalrirex.Infra.Fraction EquivalenceRatio { get; }
    
    IRelativeChordClass Common.ITransposable<IIntervalClass, IRelativeChordClass>.Transpose(IIntervalClass interval)
    {
        return RelativeChordClass.New(
            ToneClasses.Select(p => p.Transpose(interval)));
    }
    
    /// <summary>
    /// pitch.Transpose is applied to each interval, so the result holds the pitch classes reached
    /// by transposing pitch by each of those intervals.
    /// </summary>
    public IChordClass AbsolutelyFrom(IPitchClass pitch)
    {
        return ChordClass.New(ToneClasses.Select(pitch.Transpose));
    }

    /// <summary>
    /// Each tone is replaced by the interval from the given interval to it, which re-expresses the
    /// chord against a new reference.
    /// </summary>
    public IRelativeChordClass RelativelyTo(IIntervalClass interval)
    {
        return RelativeChordClass.New(
            ToneClasses.Select(interval.GetIntervalTo
            ));
    }
    
    public IRelativeChordClassR SetRoot(IIntervalClass root)
    {
        return RelativeChordClassR.New(ToneClasses, root);
    }

    public IRelativeChordClassB SetBass(IIntervalClass bass)
    {
        return RelativeChordClassB.New(ToneClasses, bass);
    }
    
    public IRelativeChordClassS SetSoprano(IIntervalClass soprano)
    {
        return new RelativeChordClassS(ToneClasses, soprano);
    }
    
    int IComparable<IRelativeChordClass>.CompareTo(IRelativeChordClass? other) => 
        RelativeChordClassComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordClass>.Equals(IRelativeChordClass? other) =>
        RelativeChordClassEqualityComparer.Instance.Equals(this, other);
}

public class RelativeChordClass :
    ChordClassBase<IIntervalClass, IIntervalClass>,
    IRelativeChordClass,
    Common.IChordClass<IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;
    
    public Dalrirex.Infra.Fraction EquivalenceRatio
    {
        get;
    }

    public static IRelativeChordClass New(IEnumerable<IIntervalClass> tones) => new RelativeChordClass(tones);
    
    /// <summary>
    /// Root, bass and soprano are all passed as null to the base, and the equivalence ratio is
    /// derived from the tones alone.
    /// </summary>
    private RelativeChordClass(IEnumerable<IIntervalClass> tones)
        : base(tones, null, null,
            null)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }
}

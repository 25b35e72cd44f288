/*
 * Models a chord class of pitch classes that also carries a soprano class, and lets it be moved or
 * re-expressed. The IChordClassS default methods build new objects instead of changing this one.
 * Transpose shifts every tone and the soprano by the same interval. RelativelyTo turns the tones
 * and soprano into intervals measured from a pitch, and SetBass yields an IChordClassBS with the
 * same tones and soprano. Ordering and equality are delegated to the shared ChordClassSComparer
 * and ChordClassSEqualityComparer instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Continuous;

public interface IChordClassS :
    IChordClass,
    Common.IChordClassS<IPitchClass>,
    Common.ITransposable<IIntervalClass, IChordClassS>,
    IComparable<IChordClassS>,
    IEquatable<IChordClassS>
{
    IChordClassS Common.ITransposable<IIntervalClass, IChordClassS>.Transpose(IIntervalClass interval)
    {
        return new ChordClassS(
            ToneClasses.Select(p => p.Transpose(interval)),
            SopranoClass.Transpose(interval));
    }

    public IRelativeChordClassS RelativelyToSoprano()
    {
        return RelativelyTo(SopranoClass);
    }

    /// <summary>
    /// Each tone and the soprano become pitch.GetIntervalTo of themselves, so the soprano keeps its
    /// place among the tones. When pitch is the soprano, as RelativelyToSoprano passes it, the
    /// soprano becomes the interval from itself to itself.
    /// </summary>
    public IRelativeChordClassS RelativelyTo(IPitchClass pitch)
    {
        return RelativeChordClassS.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(SopranoClass));
    }

    public IChordClassBS SetBass(IPitchClass bass)
    {
        return ChordClassBS.New(ToneClasses, bass, SopranoClass);
    }
    
    int IComparable<IChordClassS>.CompareTo(IChordClassS? other) => ChordClassSComparer.Instance.Compare(this, other);
    bool IEquatable<IChordClassS>.Equals(IChordClassS? other) => ChordClassSEqualityComparer.Instance.Equals(this, other);
}

public class ChordClassS :
    Common.ChordClassBase<IPitchClass, IIntervalClass>,
    IChordClassS,
    Common.IChordClassS<IPitchClass>
{
    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer =>
        IntervalClassEqualityComparer.Instance;

    protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IChordClassS New(IEnumerable<IPitchClass> tones, IPitchClass soprano) =>
        new ChordClassS(tones, soprano);

    /// <summary>
    /// The base takes root, bass and soprano in that order, so this chord has no root and no bass.
    /// The equivalence ratio comes from the tones only, not from the soprano.
    /// </summary>
    public ChordClassS(IEnumerable<IPitchClass> tones, IPitchClass soprano) : base(tones, null, null,
        soprano)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IPitchClass>(tones);
    }

    IPitchClass? Common.IGetSopranoClass<IPitchClass>.SopranoClass => SopranoClass;
}

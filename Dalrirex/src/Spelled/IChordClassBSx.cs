/*
 * Describes a spelled chord class whose soprano is a full pitch, while its bass stays a pitch
 * class. Transpose and the setters never modify the chord; each builds a new one through
 * ChordClassBSx.New. Comparison and equality go through the shared comparer instances.
 */
using Dalrirex.Common;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public interface IChordClassBSx<TEdo> : Enharmonic.IChordClassBSx<TEdo>, IChordClassBS<TEdo>, Common.IChordClassBSx<IPitch<TEdo>, IPitchClass<TEdo>>,
    ITransposable<IInterval<TEdo>, IChordClassBSx<TEdo>>, IComparable<IChordClassBSx<TEdo>>, IEquatable<IChordClassBSx<TEdo>>
    where TEdo : IEdo<TEdo>
{
    new IPitch<TEdo> Soprano { get; }
    /// <summary>
    /// Both enharmonic soprano views return the spelled Soprano, so enharmonic callers see the same
    /// pitch.
    /// </summary>
    Enharmonic.IPitch<TEdo> IGetSoprano<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Soprano => Soprano;
    Enharmonic.IPitchClass<TEdo> IGetSopranoClass<Enharmonic.IPitchClass<TEdo>>.SopranoClass => Soprano;

    IChordClassBSx<TEdo> ITransposable<IInterval<TEdo>, IChordClassBSx<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Shifts each tone class, the bass class and the soprano by the same interval. The cast picks
    /// the IChordClass ToneClasses member among the inherited interfaces.
    /// </summary>
    public new IChordClassBSx<TEdo> Transpose(IInterval<TEdo> interval) =>
        ChordClassBSx<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses.Select(p=>p.Transpose(interval)),
            BassClass.Transpose(interval),
            Soprano.Transpose(interval));

    /// <summary>
    /// Copies the tone classes and the unchanged end into the new chord.
    /// </summary>
    public new IChordClassBSx<TEdo> SetBass(IPitchClass<TEdo> bassClass) => ChordClassBSx<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, bassClass, Soprano);
    public new IChordClassBSx<TEdo> SetSoprano(IPitch<TEdo> soprano) => ChordClassBSx<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, BassClass, soprano);

    int IComparable<IChordClassBSx<TEdo>>.CompareTo(IChordClassBSx<TEdo>? other) => ChordClassBSxComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordClassBSx<TEdo>>.Equals(IChordClassBSx<TEdo>? other) => ChordClassBSxEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/*
 * Extends the spelled voice chord-class shape with a bass, held as an interval class measured from
 * the root. Transpose, AbsolutelyFrom, RelativelyTo and SetBass are redefined so the bass travels
 * with the intervals instead of being dropped. Comparison and equality switch to the bass-aware
 * singleton comparers.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public interface IVoiceChordClassRShapeB<TEdo>
    : IVoiceChordClassRShape<TEdo>,
        Enharmonic.IVoiceChordClassRShapeB<TEdo>,
        Common.IVoiceChordClassShapeB<IIntervalClass<TEdo>>,
        IGetIntervalToBass<IIntervalClass<TEdo>>,
        System.IComparable<IVoiceChordClassRShapeB<TEdo>>,
        System.IEquatable<IVoiceChordClassRShapeB<TEdo>>
    where TEdo : IEdo<TEdo>
{
    Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass =>
        IntervalToBass;
    IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass =>
        IntervalToBass;
    /// <summary>
    /// Hides the inherited IntervalToBass members with the spelled type and reads the value through
    /// the spelled IGetIntervalToBass slot.
    /// </summary>
    public new IIntervalClass<TEdo> IntervalToBass =>
        ((IGetIntervalToBass<IIntervalClass<TEdo>>)this).IntervalToBass;

    /// <summary>
    /// The bass is shifted by the same interval as every other voice, so it stays on the same chord
    /// member.
    /// </summary>
    public new IVoiceChordClassRShapeB<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        VoiceChordClassRShapeB<TEdo>.New(
            ((IVoiceChordClassRShape<TEdo>)this).Intervals.Select(i =>
                i.Transpose(interval)
            ),
            IntervalToBass.Transpose(interval)
        );

    /// <summary>
    /// The bass pitch class is the root moved by IntervalToBass, so for root C and a major third to
    /// the bass it is E. New takes the tones, then the bass, then the root.
    /// </summary>
    public new IVoiceChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) =>
        VoiceChordClassRB<TEdo>.New(
            ((IVoiceChordClassRShape<TEdo>)this).Intervals.Select(root.Transpose),
            root.Transpose(IntervalToBass),
            root
        );

    /// <summary>
    /// The bass is placed on the new root just like the other intervals.
    /// </summary>
    public new IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> root) =>
        RelativeChordClassRB<TEdo>.New(
            ((IVoiceChordClassRShape<TEdo>)this).Intervals.Select(root.Transpose),
            root.Transpose(IntervalToBass),
            root
        );

    /// <summary>
    /// Keeps the intervals and puts in the new bass. The cast reads the Intervals of the shape
    /// interface, which avoids ambiguity with the other inherited Intervals.
    /// </summary>
    public new IVoiceChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass) =>
        VoiceChordClassRShapeB<TEdo>.New(((IVoiceChordClassRShape<TEdo>)this).Intervals, bass);

    /// <summary>
    /// Bass-aware comparers are used here, so two shapes with equal intervals but different basses
    /// are compared by that comparer rather than the plain shape one.
    /// </summary>
    int System.IComparable<IVoiceChordClassRShapeB<TEdo>>.CompareTo(
        IVoiceChordClassRShapeB<TEdo> other
    ) => VoiceChordClassShapeBComparer<TEdo>.Instance.Compare(this, other);

    bool System.IEquatable<IVoiceChordClassRShapeB<TEdo>>.Equals(IVoiceChordClassRShapeB<TEdo> other) =>
        VoiceChordClassShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

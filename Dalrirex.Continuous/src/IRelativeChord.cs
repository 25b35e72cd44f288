/*
 * Default members for a chord of intervals. Each one maps over Tones and rebuilds through a
 * factory, giving transposed or re-based relative chords, absolute chords anchored on a pitch,
 * chord shapes, or a class reduced by an equivalence ratio. Ordering and equality go to shared
 * comparer singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous;

public interface IRelativeChord : 
    IChord<IInterval>, 
    ITransposable<IInterval, IRelativeChord>,
    IComparable<IRelativeChord>,
    IEquatable<IRelativeChord>
{
    
    /// <summary>
    /// Matches by IntervalEqualityComparer, so tones whose rounded values agree count as the same
    /// tone.
    /// </summary>
    bool Contains(IInterval tone) => this.Tones.Any(t => IntervalEqualityComparer.Instance.Equals(t, tone));

    IRelativeChord ITransposable<IInterval, IRelativeChord>.Transpose(IInterval interval) =>
        RelativeChord.New(this.Tones.Select(p => p.Transpose(interval)));

    IChord AbsolutelyFrom(IPitch pitch) => 
        Dalrirex.Continuous.Chord.New(this.Tones.Select(pitch.Transpose));

    /// <summary>
    /// Each tone t becomes interval.GetIntervalTo(t), one result per tone.
    /// </summary>
    IRelativeChord RelativelyTo(IInterval interval) => 
        RelativeChord.New(this.Tones.Select(interval.GetIntervalTo));

    IChordShape GetShapeFromBass() => GetShapeFrom(this.Bass);

    IChordShape GetShapeFrom(IInterval interval) =>
        ChordShape.New(Tones.Select(p => p.GetIntervalFrom(interval)));

    IRelativeChordClassBS GetClass(Fraction equivalenceRatio) => RelativeChordClassBS.New(
        this.Tones.Select(t => t.Conform(equivalenceRatio)), 
        this.Bass.Conform(equivalenceRatio),
        this.Soprano.Conform(equivalenceRatio));
    
    
    int IComparable<IRelativeChord>.CompareTo(IRelativeChord other) => 
        RelativeChordComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeChord>.Equals(IRelativeChord other) => 
        RelativeChordEqualityComparer.Instance.Equals(this, other);
}

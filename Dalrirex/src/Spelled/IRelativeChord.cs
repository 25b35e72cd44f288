/*
 * Defines a chord made of spelled intervals measured from an unstated reference, and makes it
 * usable through the continuous, enharmonic, spelling and generic chord views it inherits. Those
 * views' tone, bass, soprano and class getters all route to three members, Tones, Bass and
 * Soprano, which read what the implementing type supplies for Common.IChord of spelled intervals.
 * Transposing, placing on a pitch and re-expressing against an interval each map every tone and
 * pass the result to a chord factory. Ordering and equality go to shared comparer singletons.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled {
  public interface IRelativeChord<TEdo> :
    Enharmonic.IRelativeChordClassBS<TEdo>,
    Continuous.IRelativeChordClassBS,
    Continuous.IRelativeChord,
    Spelling.IRelativeChordClassBS,
    Spelling.IRelativeChord,
    Enharmonic.IRelativeChord<TEdo>,
    Spelled.IRelativeChordClassBS<TEdo>,
    Common.IChord<IInterval<TEdo>>,
    Common.ITransposable<IInterval<TEdo>, IRelativeChord<TEdo>>,
    IComparable<IRelativeChord<TEdo>>,
    IEquatable<IRelativeChord<TEdo>>
    where TEdo : IEdo<TEdo> {

    /// <summary>
    /// These views can return the spelled list directly because IReadOnlyList is covariant, so each
    /// ancestor sees the same tones.
    /// </summary>
    IReadOnlyList<Continuous.IInterval> Common.IChord<Continuous.IInterval>.Tones => Tones;
    IReadOnlyList<Enharmonic.IInterval<TEdo>> Common.IChord<Enharmonic.IInterval<TEdo>>.Tones => Tones;
    IReadOnlyList<Spelling.IInterval> Common.IChord<Spelling.IInterval>.Tones => Tones;
    /// <summary>
    /// The cast picks Common.IChord's Tones out of the several inherited Tones members, so the
    /// implementing type has only one list to supply.
    /// </summary>
    new IReadOnlyList<IInterval<TEdo>> Tones => ((Common.IChord<IInterval<TEdo>>)this).Tones;

    Continuous.IIntervalClass Common.IGetBassClass<Continuous.IIntervalClass>.BassClass => Bass;
    IIntervalClass<TEdo> Common.IGetBassClass<IIntervalClass<TEdo>>.BassClass => Bass;
    Enharmonic.IIntervalClass<TEdo> Common.IGetBassClass<Enharmonic.IIntervalClass<TEdo>>.BassClass => Bass;
    Generic.IIntervalClass Common.IGetBassClass<Generic.IIntervalClass>.BassClass => Bass;
    Enharmonic.IInterval<TEdo> Common.IChord<Enharmonic.IInterval<TEdo>>.Bass => Bass;
    Spelling.IInterval Common.IChord<Spelling.IInterval>.Bass => Bass;
    new IInterval<TEdo> Bass => ((Common.IChord<IInterval<TEdo>>)this).Bass;

    Continuous.IIntervalClass Common.IGetSopranoClass<Continuous.IIntervalClass>.SopranoClass => Soprano;
    IIntervalClass<TEdo> Common.IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => Soprano;
    Enharmonic.IIntervalClass<TEdo> Common.IGetSopranoClass<Enharmonic.IIntervalClass<TEdo>>.SopranoClass => Soprano;
    Generic.IIntervalClass Common.IGetSopranoClass<Generic.IIntervalClass>.SopranoClass => Soprano;
    Enharmonic.IInterval<TEdo> Common.IChord<Enharmonic.IInterval<TEdo>>.Soprano => Soprano;
    Spelling.IInterval Common.IChord<Spelling.IInterval>.Soprano => Soprano;
    new IInterval<TEdo> Soprano => ((Common.IChord<IInterval<TEdo>>)this).Soprano;

    /// <summary>
    /// Matches through the spelled interval equality comparer rather than default Equals; it is a
    /// linear scan and gives false for a chord with no tones.
    /// </summary>
    new bool Contains(IInterval<TEdo> tone) => Tones.Any(t => IntervalEqualityComparer<TEdo>.Instance.Equals(t, tone));
    IRelativeChord<TEdo> Common.ITransposable<IInterval<TEdo>, IRelativeChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Building through RelativeChord.New reruns that constructor's equivalence-ratio step on the
    /// transposed tones.
    /// </summary>
    new IRelativeChord<TEdo> Transpose(IInterval<TEdo> interval) => RelativeChord<TEdo>.New(Tones.Select(p => p.Transpose(interval)));
    /// <summary>
    /// Applies each tone interval to the given pitch, turning the relative chord into an absolute
    /// one.
    /// </summary>
    IChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) => Chord<TEdo>.New(Tones.Select(pitch.Transpose));
    /// <summary>
    /// Replaces each tone by the interval from the argument to that tone.
    /// </summary>
    IRelativeChord<TEdo> RelativelyTo(IInterval<TEdo> interval) => RelativeChord<TEdo>.New(Tones.Select(interval.GetIntervalTo));

    IChordBShape<TEdo> GetShapeFromBass() => GetShapeFrom(Bass);
    /// <summary>
    /// Measures each tone from the given interval; GetShapeFromBass passes Bass as that interval.
    /// </summary>
    IChordBShape<TEdo> GetShapeFrom(IInterval<TEdo> interval) => ChordBShape<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(interval)));
    /// <summary>
    /// Both interface methods delegate to singletons, so any two implementations order and compare
    /// alike.
    /// </summary>
    int IComparable<IRelativeChord<TEdo>>.CompareTo(IRelativeChord<TEdo>? other) => RelativeChordComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IRelativeChord<TEdo>>.Equals(IRelativeChord<TEdo>? other) => RelativeChordEqualityComparer<TEdo>.Instance.Equals(this, other);
  }
}

/*
 * Declares the interval-based chord for an equal division type TEdo and gives default
 * implementations that work on its Tones. The Continuous and Common views of Tones, Bass and
 * Soprano forward to the typed members, so every view returns the same intervals. Transposing,
 * re-basing and shape building each map Tones through an interval operation and pass the result to
 * RelativeChord or ChordBShape factories. Ordering and equality go to the shared
 * RelativeChordComparer and RelativeChordEqualityComparer singletons.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Core;

#endregion

namespace Dalrirex.Enharmonic;

public interface IRelativeChord<TEdo> : 
    IRelativeChordClassBS<TEdo>, Continuous.IRelativeChord,
    Common.IChord<IInterval<TEdo>>, Common.ITransposable<IInterval<TEdo>, IRelativeChord<TEdo>>,
    IComparable<IRelativeChord<TEdo>>, IEquatable<IRelativeChord<TEdo>>
    where TEdo : IEdo<TEdo> {
    
    IReadOnlyList<Continuous.IInterval> Common.IChord<Continuous.IInterval>.Tones => Tones;
    /// <summary>
    /// Reads the typed list through the Common.IChord cast, so the implementing class supplies one
    /// list for both the typed and the Continuous views.
    /// </summary>
    new IReadOnlyList<IInterval<TEdo>> Tones => ((Common.IChord<IInterval<TEdo>>)this).Tones;

    Continuous.IInterval Common.IChord<Continuous.IInterval>.Bass => Bass;
    new IInterval<TEdo> Bass => ((Common.IChord<IInterval<TEdo>>)this).Bass;

    Continuous.IInterval Common.IChord<Continuous.IInterval>.Soprano => Soprano;
    new IInterval<TEdo> Soprano => ((Common.IChord<IInterval<TEdo>>)this).Soprano;

    Continuous.IIntervalClass Common.IGetBassClass<Continuous.IIntervalClass>.BassClass => Bass;
    IIntervalClass<TEdo> Common.IGetBassClass<IIntervalClass<TEdo>>.BassClass => Bass;

    Continuous.IIntervalClass Common.IGetSopranoClass<Continuous.IIntervalClass>.SopranoClass => Soprano;
    IIntervalClass<TEdo> Common.IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => Soprano;

    /// <summary>
    /// Uses IntervalEqualityComparer rather than default equality, so matching does not rely on
    /// reference identity.
    /// </summary>
    bool Contains(IInterval<TEdo> tone) => 
    Tones.Any(t => IntervalEqualityComparer<TEdo>.Instance.Equals(t, tone));

    IRelativeChord<TEdo> Common.ITransposable<IInterval<TEdo>, IRelativeChord<TEdo>>.Transpose(IInterval<TEdo> interval) => 
    Transpose(interval);

    /// <summary>
    /// Builds a new chord, leaving this one unchanged.
    /// </summary>
    new IRelativeChord<TEdo> Transpose(IInterval<TEdo> interval) => 
    RelativeChord<TEdo>.New(Tones.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Each tone t becomes interval.GetIntervalTo(t), so the chord is re-expressed against the
    /// given interval.
    /// </summary>
    IRelativeChord<TEdo> RelativelyTo(IInterval<TEdo> interval) => 
    RelativeChord<TEdo>.New(Tones.Select(interval.GetIntervalTo));

    IChordBShape<TEdo> GetShapeFromBass() => GetShapeFrom(Bass);

    /// <summary>
    /// Like RelativelyTo, but calls GetIntervalFrom on each tone and builds a ChordBShape instead
    /// of a chord.
    /// </summary>
    IChordBShape<TEdo> GetShapeFrom(IInterval<TEdo> interval) => 
    ChordBShape<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(interval)));

    /// <summary>
    /// Ordering and equality delegate to the singletons so all chords compare the same way.
    /// </summary>
    int IComparable<IRelativeChord<TEdo>>.CompareTo(IRelativeChord<TEdo> other) => 
    RelativeChordComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IRelativeChord<TEdo>>.Equals(IRelativeChord<TEdo> other) => 
    RelativeChordEqualityComparer<TEdo>.Instance.Equals(this, other);
}

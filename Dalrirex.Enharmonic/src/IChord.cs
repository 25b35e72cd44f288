/*
 * Defines the default behaviour of a chord of pitches in an equal division: typed access to its
 * tones, bass and soprano, membership testing, transposition, and conversion into interval chords
 * measured from a reference pitch. The Continuous-typed members forward to the typed ones, which
 * read the generic Common.IChord view, so an implementer only has to supply that view. Ordering
 * and equality are delegated to shared comparer singletons.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IChord<TEdo> : IChordClassBxSx<TEdo>,
    Continuous.IChord, Common.IChord<IPitch<TEdo>>,
    ITransposable<IInterval<TEdo>, IChord<TEdo>>, IComparable<IChord<TEdo>>, IEquatable<IChord<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IReadOnlyList<Continuous.IPitch> Common.IChord<Continuous.IPitch>.Tones => Tones;
    new IReadOnlyList<IPitch<TEdo>> Tones => ((Common.IChord<IPitch<TEdo>>)this).Tones;
    Continuous.IPitch Common.IChord<Continuous.IPitch>.Bass => Bass;
    new IPitch<TEdo> Bass => ((Common.IChord<IPitch<TEdo>>)this).Bass;
    Continuous.IPitch Common.IChord<Continuous.IPitch>.Soprano => Soprano;
    new IPitch<TEdo> Soprano => ((Common.IChord<IPitch<TEdo>>)this).Soprano;
    #region IPitchClasses
    Continuous.IPitchClass IGetBassClass<Continuous.IPitchClass>.BassClass => Bass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => Bass;
    Continuous.IPitchClass IGetSopranoClass<Continuous.IPitchClass>.SopranoClass => Soprano;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => Soprano;
    #endregion
    /// <summary>
    /// Scans Tones with PitchEqualityComparer rather than reference or default equality; an empty
    /// chord returns false.
    /// </summary>
    bool Contains(IPitch<TEdo> tone) => Tones.Any(t => PitchEqualityComparer<TEdo>.Instance.Equals(t, tone));

    IChord<TEdo> ITransposable<IInterval<TEdo>, IChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);

    new IChord<TEdo> Transpose(IInterval<TEdo> interval)
    {
        // Every tone moves by the same interval, and a new chord is built from the results.
        return Chord<TEdo>.New(Tones.Select(p => p.Transpose(interval)));
    }

    IRelativeChord<TEdo> RelativelyTo(IPitch<TEdo> pitch)
    {
        // Each tone becomes the interval from pitch to it, so pitch acts as the origin;
        // GetShapeFrom does the same but builds a ChordBShape.
        return RelativeChord<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(pitch)));
    }
    
    IChordBShape<TEdo> GetShapeFromBass() => GetShapeFrom(Bass);
    IChordBShape<TEdo> GetShapeFrom(IPitch<TEdo> pitch)
    {
        return ChordBShape<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(pitch)));
    }

    #region IComparable<IChord<TEdo>>
    int IComparable<IChord<TEdo>>.CompareTo(IChord<TEdo>? other)
    {
        return ChordComparer<TEdo>.Instance.Compare(this, other);
    }
    #endregion

    #region IEquatable<IChord<TEdo>>
    bool IEquatable<IChord<TEdo>>.Equals(IChord<TEdo>? other)
    {
        return ChordEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    #endregion
}

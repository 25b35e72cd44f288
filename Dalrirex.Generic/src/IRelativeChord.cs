/*
 * Default members for a chord whose tones are intervals rather than pitches. Tones, Bass and
 * Soprano are re-declared to read through the IChord<IInterval> view. Transposing or rebasing
 * builds a new chord through RelativeChord.New and leaves this one unchanged. AbsolutelyFrom turns
 * the intervals into a pitch chord by transposing a starting pitch, and ordering and equality go
 * to the RelativeChord singleton comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    public interface IRelativeChord : IRelativeChordClassBS, IChord<IInterval>, ITransposable<IInterval, IRelativeChord>,
        IComparable<IRelativeChord>, IEquatable<IRelativeChord>
    {
        new IReadOnlyList<IInterval> Tones => ((IChord<IInterval>)this).Tones;

        new IInterval Bass => ((IChord<IInterval>)this).Bass;
        IIntervalClass IGetBassClass<IIntervalClass>.BassClass { get => Bass; }

        new IInterval Soprano => ((IChord<IInterval>)this).Soprano;
        IIntervalClass IGetSopranoClass<IIntervalClass>.SopranoClass { get => Soprano; }

        /// <summary>
        /// Membership uses IntervalEqualityComparer, not reference equality, and an empty chord
        /// contains nothing.
        /// </summary>
        bool Contains(IInterval tone) =>
            (from t in Tones where IntervalEqualityComparer.Instance.Equals(t, tone) select t).Any();

        IRelativeChord ITransposable<IInterval, IRelativeChord>.Transpose(IInterval interval) => Transpose(interval);
        new IRelativeChord Transpose(IInterval interval) => RelativeChord.New(from p in Tones select p.Transpose(interval));

        IChord AbsolutelyFrom(IPitch pitch) => Chord.New(Tones.Select(pitch.Transpose));

        IRelativeChord RelativelyToBass() => RelativelyTo(Bass);
        /// <summary>
        /// Each tone becomes the interval from the given interval to it, so the chord is expressed
        /// with that interval as its reference point.
        /// </summary>
        IRelativeChord RelativelyTo(IInterval interval) => RelativeChord.New(from p in Tones select interval.GetIntervalTo(p));

        int IComparable<IRelativeChord>.CompareTo(IRelativeChord other) =>
            RelativeChordComparer.Instance.Compare(this, other);
        
        bool IEquatable<IRelativeChord>.Equals(IRelativeChord other) =>
            RelativeChordEqualityComparer.Instance.Equals(this, other);
    }
}

/*
 * Defines a chord class whose tones are interval classes. Default members present those intervals
 * in the continuous, enharmonic and spelling views. The three Contains members scan ToneClasses
 * with the comparer of the requested view, so two intervals count as equal only by that view's
 * rule. Conversions rebuild the chord from mapped tones: Transpose and RelativelyTo give another
 * relative chord, AbsolutelyFrom anchors the intervals on a pitch class, and SetRoot, SetBass and
 * SetSoprano attach one marked interval. Ordering and equality go to the RelativeChordClass
 * comparer singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public interface IRelativeChordClass<TEdo> : Spelling.IRelativeChordClass,
        Enharmonic.IRelativeChordClass<TEdo>,
        Common.IChordClass<IIntervalClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IRelativeChordClass<TEdo>>,
        IComparable<IRelativeChordClass<TEdo>>,
        IEquatable<IRelativeChordClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// IReadOnlyCollection is covariant, so the spelled collection is handed unchanged to each
        /// less specific view.
        /// </summary>
        IReadOnlyCollection<Continuous.IIntervalClass> Common.IChordClass<Continuous.IIntervalClass>.ToneClasses => ToneClasses;
        IReadOnlyCollection<Enharmonic.IIntervalClass<TEdo>> Common.IChordClass<Enharmonic.IIntervalClass<TEdo>>.ToneClasses => ToneClasses;
        IReadOnlyCollection<Spelling.IIntervalClass> Common.IChordClass<Spelling.IIntervalClass>.ToneClasses => ToneClasses;

        new IReadOnlyCollection<IIntervalClass<TEdo>> ToneClasses =>
            ((Common.IChordClass<IIntervalClass<TEdo>>)this).ToneClasses;

        /// <summary>
        /// Returns false for an empty chord. It is a linear scan, so its cost grows with the number
        /// of tones.
        /// </summary>
        bool Common.IChordClass<Continuous.IIntervalClass>.Contains(Continuous.IIntervalClass pitchClass) =>
            ToneClasses.Any(t => Continuous.IntervalClassEqualityComparer.Instance.Equals(t, pitchClass));

        bool Common.IChordClass<Enharmonic.IIntervalClass<TEdo>>.Contains(Enharmonic.IIntervalClass<TEdo> pitchClass) =>
            ToneClasses.Any(t => Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance.Equals(t, pitchClass));

        bool Common.IChordClass<Spelling.IIntervalClass>.Contains(Spelling.IIntervalClass pitchClass) =>
            ToneClasses.Any(t => Spelling.IntervalClassEqualityComparer.Instance.Equals(t, pitchClass));

        IRelativeChordClass<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
            Transpose(interval);

        /// <summary>
        /// Only the intervals are carried over; the result is a plain relative chord with no root,
        /// bass or soprano.
        /// </summary>
        new IRelativeChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
            RelativeChordClass<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)));

        /// <summary>
        /// Transposes the given pitch class by each interval, turning the relative tones back into
        /// absolute pitch classes.
        /// </summary>
        IChordClass<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) =>
            ChordClass<TEdo>.New(ToneClasses.Select(pitch.Transpose));

        /// <summary>
        /// Each tone is re-expressed as the interval from the given interval to that tone, moving
        /// the chord onto a new reference.
        /// </summary>
        IRelativeChordClass<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) =>
            RelativeChordClass<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo));

        IRelativeChordClassR<TEdo> SetRoot(IIntervalClass<TEdo> root) =>
            RelativeChordClassR<TEdo>.New(ToneClasses, root);

        IRelativeChordClassB<TEdo> SetBass(IIntervalClass<TEdo> bass) =>
            RelativeChordClassB<TEdo>.New(ToneClasses, bass);

        /// <summary>
        /// Unlike SetRoot and SetBass, this calls the constructor directly rather than a New
        /// factory. The marked interval is passed as given, and nothing here checks that it is
        /// among the tones.
        /// </summary>
        IRelativeChordClassS<TEdo> SetSoprano(IIntervalClass<TEdo> soprano) =>
            new RelativeChordClassS<TEdo>(ToneClasses, soprano);

        int IComparable<IRelativeChordClass<TEdo>>.CompareTo(IRelativeChordClass<TEdo> other) =>
            RelativeChordClassComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordClass<TEdo>>.Equals(IRelativeChordClass<TEdo> other) =>
            RelativeChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

/*
 * Defines spelled voice-chord classes and relative voice chords over a tuning type parameter, plus
 * a comparer and an equality comparer for each. The interface exposes its spelled voices and voice
 * counts under the enharmonic interface by forwarding to the spelled members. It builds
 * transposed, rooted, bass and soprano variants from ToneClasses through static New factories.
 * VoiceChordClass and RelativeVoiceChord supply spelled pitch-class or interval comparers to
 * shared base classes and compute an EquivalenceRatio when constructed. Each comparer class
 * exposes one static Instance, which the interface's CompareTo and Equals call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordClass<TEdo> :
        Enharmonic.IVoiceChordClass<TEdo>,
        IComparable<Enharmonic.IVoiceChordClass<TEdo>>,
        IEquatable<Enharmonic.IVoiceChordClass<TEdo>>,
        IChordClass<TEdo>,
        Common.IVoiceChordClass<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IVoiceChordClass<TEdo>>,
        IComparable<IVoiceChordClass<TEdo>>,
        IEquatable<IVoiceChordClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        new IReadOnlyList<IPitchClass<TEdo>> Voices { get; }

        /// <summary>
        /// IReadOnlyList is covariant and spelled pitch classes are enharmonic pitch classes, so
        /// the same list is returned as is.
        /// </summary>
        IReadOnlyList<Enharmonic.IPitchClass<TEdo>> IHasVoices<Enharmonic.IPitchClass<TEdo>>.Voices { get => Voices; }

        /// <summary>
        /// The cast reaches the generic IHasVoices implementation for spelled pitch classes. The
        /// new member hides the enharmonic one of the same name.
        /// </summary>
        new IEnumerable<(IPitchClass<TEdo> Voice, int Count)> GetVoiceCounts() => ((IHasVoices<IPitchClass<TEdo>>)this).GetVoiceCounts();

        /// <summary>
        /// Value tuples are structs, so a sequence of spelled pairs cannot be cast to a sequence of
        /// enharmonic pairs. Each pair is therefore yielded again, which converts its first
        /// element.
        /// </summary>
        IEnumerable<(Enharmonic.IPitchClass<TEdo>, int)> IHasVoices<Enharmonic.IPitchClass<TEdo>>.GetVoiceCounts()
        {
            foreach (var (pitchClass, count) in GetVoiceCounts())
            {
                yield return (pitchClass, count);
            }
        }

        new IReadOnlyCollection<IPitchClass<TEdo>> ToneClasses { get => ((Common.IChordClass<IPitchClass<TEdo>>)this).ToneClasses; }

        IVoiceChordClass<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// Each tone class is shifted by the same interval, and the result goes through New, so its
        /// equivalence ratio is computed again.
        /// </summary>
        new IVoiceChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
            VoiceChordClass<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)));

        /// <summary>
        /// The root, bass and soprano setters each build a new chord from the current tone classes
        /// plus the given class and leave this chord unchanged.
        /// </summary>
        new IVoiceChordClassR<TEdo> SetRoot(IPitchClass<TEdo> root) => VoiceChordClassR<TEdo>.New(ToneClasses, root);

        new IVoiceChordClassB<TEdo> SetBass(IPitchClass<TEdo> bassClass) => VoiceChordClassB<TEdo>.New(ToneClasses, bassClass);

        new IVoiceChordClassS<TEdo> SetSoprano(IPitchClass<TEdo> sopranoClass) => VoiceChordClassS<TEdo>.New(ToneClasses, sopranoClass);

        /// <summary>
        /// Both explicit implementations delegate to the shared comparer instances, so sorting and
        /// equality match wherever these chords are compared.
        /// </summary>
        int IComparable<IVoiceChordClass<TEdo>>.CompareTo(IVoiceChordClass<TEdo> other) => VoiceChordClassComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IVoiceChordClass<TEdo>>.Equals(IVoiceChordClass<TEdo> other) => VoiceChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
    }

    public class VoiceChordClass<TEdo> :
        VoiceChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
        IVoiceChordClass<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// These spelled comparers are what the base class uses to compare tones, intervals and
        /// their order.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer { get => PitchClassEqualityComparer<TEdo>.Instance; }
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer { get => IntervalClassEqualityComparer<TEdo>.Instance; }
        protected override IComparer<IPitchClass<TEdo>> Comparer { get => PitchClassComparer<TEdo>.Instance; }

        public Fraction EquivalenceRatio { get; }

        public static IVoiceChordClass<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones) => new VoiceChordClass<TEdo>(tones);
        /// <summary>
        /// The base constructor runs first. The ratio is then read from the same tones sequence.
        /// </summary>
        private VoiceChordClass(IEnumerable<IPitchClass<TEdo>> tones) : base(tones)
        {
            EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
        }
    }

    public class VoiceChordClassComparer<TEdo> :
        VoiceChordClassComparerBase<IVoiceChordClass<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        protected override IComparer<IPitchClass<TEdo>> _pitchComparer { get => PitchClassComparer<TEdo>.Instance; }

        /// <summary>
        /// Shared instance used by IVoiceChordClass.CompareTo.
        /// </summary>
        public static readonly VoiceChordClassComparer<TEdo> Instance = new();
    }

    public class VoiceChordClassEqualityComparer<TEdo> :
        VoiceChordClassEqualityComparerBase<IVoiceChordClass<TEdo>, IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer { get => PitchClassEqualityComparer<TEdo>.Instance; }

        /// <summary>
        /// Shared instance used by IVoiceChordClass.Equals.
        /// </summary>
        public static readonly VoiceChordClassEqualityComparer<TEdo> Instance = new();
    }



    public class RelativeVoiceChord<TEdo> :
        ConformableVoiceChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IRelativeVoiceChord<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// ClassEqualityComparer compares interval classes, while the tone comparers work on the
        /// intervals themselves.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> ClassEqualityComparer { get => IntervalClassEqualityComparer<TEdo>.Instance; }
        protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer { get => IntervalEqualityComparer<TEdo>.Instance; }
        protected override IComparer<IInterval<TEdo>> ToneComparer { get => IntervalComparer<TEdo>.Instance; }

        public Fraction EquivalenceRatio { get; }

        public static IRelativeVoiceChord<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) => new RelativeVoiceChord<TEdo>(intervals);

        private RelativeVoiceChord(IEnumerable<IInterval<TEdo>> intervals) : base(intervals)
        {
            // ToneClasses is read here, after the base constructor has run, so the ratio reflects
            // the classes the base derived from the given intervals.
            EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(ToneClasses);
        }
    }

    public class RelativeVoiceChordComparer<TEdo> :
        VoiceChordComparerBase<IRelativeVoiceChord<TEdo>, IInterval<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Orders relative chords by their intervals using the spelled interval comparer.
        /// </summary>
        protected override IComparer<IInterval<TEdo>> _pitchComparer { get => IntervalComparer<TEdo>.Instance; }

        public static readonly RelativeVoiceChordComparer<TEdo> Instance = new();
    }

    public class RelativeVoiceChordEqualityComparer<TEdo> :
        VoiceChordEqualityComparerBase<IRelativeVoiceChord<TEdo>, IInterval<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Chord equality rests on spelled interval equality, so intervals that differ only in
        /// spelling count as different.
        /// </summary>
        protected override IEqualityComparer<IInterval<TEdo>> _pitchEqualityComparer { get => IntervalEqualityComparer<TEdo>.Instance; }

        public static readonly RelativeVoiceChordEqualityComparer<TEdo> Instance = new();
    }
}

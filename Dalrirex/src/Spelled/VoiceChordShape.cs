/*
 * Describes a chord shape as a list of spelled intervals above a bass. It can be placed on a pitch
 * to give a voice chord, or offset by an interval to give a relative chord. The interface also
 * satisfies the enharmonic shape interfaces by explicit default members. These members forward to
 * the spelled members and cast each spelled interval to its enharmonic form. As a result, a
 * spelled shape can be used wherever an enharmonic one is expected. Ordering and equality on
 * shapes go through the two singleton comparers at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
    public interface IVoiceChordBShape<TEdo>
        : Dalrirex.Enharmonic.IVoiceChordBShape<TEdo>,
          IVoiceChordShape<Dalrirex.Enharmonic.IInterval<TEdo>>,
          IChordBShape<TEdo>,
          IVoiceChordShape<IInterval<TEdo>>,
          IComparable<IVoiceChordBShape<TEdo>>,
          IEquatable<IVoiceChordBShape<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        new IReadOnlyList<IInterval<TEdo>> Intervals { get; }
        new IInterval<TEdo> SopranoInterval { get; }
        new IReadOnlyList<IInterval<TEdo>> Voices { get; }

        /// <summary>
        /// Forwards to the spelled Voices. The spelled list is returned as the enharmonic list
        /// type.
        /// </summary>
        IReadOnlyList<Dalrirex.Enharmonic.IInterval<TEdo>> Dalrirex.Common.IHasVoices<Dalrirex.Enharmonic.IInterval<TEdo>>.Voices
            => ((Dalrirex.Common.IHasVoices<IInterval<TEdo>>)this).Voices;
        IReadOnlyList<Dalrirex.Enharmonic.IInterval<TEdo>> Dalrirex.Common.IChordShape<Dalrirex.Enharmonic.IInterval<TEdo>>.Intervals
            => ((Dalrirex.Common.IChordShape<IInterval<TEdo>>)this).Intervals;
        Dalrirex.Enharmonic.IInterval<TEdo> Dalrirex.Common.IChordShape<Dalrirex.Enharmonic.IInterval<TEdo>>.SopranoInterval
            => ((Dalrirex.Common.IChordShape<IInterval<TEdo>>)this).SopranoInterval;
        /// <summary>
        /// Keeps each count and converts only the interval.
        /// </summary>
        IEnumerable<(Dalrirex.Enharmonic.IInterval<TEdo>, int)> Dalrirex.Common.IHasVoices<Dalrirex.Enharmonic.IInterval<TEdo>>.GetVoiceCounts()
            => ((Dalrirex.Common.IHasVoices<IInterval<TEdo>>)this).GetVoiceCounts()
                .Select(count => ((Dalrirex.Enharmonic.IInterval<TEdo>)count.Item1, count.Item2));

        /// <summary>
        /// Matches by interval equality through the comparer, not by reference.
        /// </summary>
        bool Contains(IInterval<TEdo> tone)
            => Intervals.Any(t => IntervalEqualityComparer<TEdo>.Instance.Equals(t, tone));
        /// <summary>
        /// Builds each voice by transposing the pitch by one of the intervals, in the order the
        /// intervals are listed.
        /// </summary>
        IVoiceChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch)
        {
            ITransposable<IInterval<TEdo>, IPitch<TEdo>> transposable = pitch;
            return VoiceChord<TEdo>.New(Intervals.Select(transposable.Transpose));
        }
        /// <summary>
        /// Adds the given interval to each interval of the shape. For example, a shape of unison
        /// and third offset by a fifth gives the fifth and the fifth plus a third.
        /// </summary>
        IRelativeChord<TEdo> RelativelyTo(IInterval<TEdo> interval)
        {
            IIntervalGroup<IInterval<TEdo>> group = interval;
            return RelativeChord<TEdo>.New(Intervals.Select(group.Add));
        }
        /// <summary>
        /// Both CompareTo and Equals defer to the shared singletons, so they agree with the
        /// comparers used elsewhere.
        /// </summary>
        int IComparable<IVoiceChordBShape<TEdo>>.CompareTo(IVoiceChordBShape<TEdo> other)
            => VoiceChordShapeComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IVoiceChordBShape<TEdo>>.Equals(IVoiceChordBShape<TEdo> other)
            => VoiceChordShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    public class VoiceChordBShape<TEdo>
        : Dalrirex.Common.VoiceChordShapeBase<IInterval<TEdo>>, IVoiceChordBShape<TEdo>
        where TEdo : IEdo<TEdo>
    {
        #region protected overrides
        protected override IEqualityComparer<IInterval<TEdo>> EqualityComparer
        {
            get => IntervalEqualityComparer<TEdo>.Instance;
        }
        protected override IComparer<IInterval<TEdo>> Comparer
        {
            get => IntervalComparer<TEdo>.Instance;
        }
        #endregion
        #region factory
        /// <summary>
        /// Unison is always prepended, so callers pass only the intervals above the bass. For
        /// example, passing a third and a fifth gives the shape unison, third, fifth.
        /// </summary>
        public static IVoiceChordBShape<TEdo> New(IEnumerable<IInterval<TEdo>> intervals)
            => new VoiceChordBShape<TEdo>(intervals.Prepend(Interval<TEdo>.Unison));
        #endregion
        #region constructors
        private VoiceChordBShape(IEnumerable<IInterval<TEdo>> tones)
            : base(tones)
        {}
        #endregion
    }
    /// <summary>
    /// Tests two shapes for equality, comparing them interval by interval with spelled interval
    /// equality.
    /// </summary>
    public class VoiceChordShapeEqualityComparer<TEdo>
        : Dalrirex.Common.VoiceChordShapeEqualityComparerBase<IVoiceChordBShape<TEdo>, IInterval<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly VoiceChordShapeEqualityComparer<TEdo> Instance =
            new VoiceChordShapeEqualityComparer<TEdo>();
        protected override IEqualityComparer<IInterval<TEdo>> _intervalEqualityComparer
        {
            get => IntervalEqualityComparer<TEdo>.Instance;
        }
    }
    /// <summary>
    /// Orders shapes, using the spelled interval ordering inside the shared comparer base.
    /// </summary>
    public class VoiceChordShapeComparer<TEdo>
        : Dalrirex.Common.VoiceChordShapeComparerBase<IVoiceChordBShape<TEdo>, IInterval<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        public static readonly VoiceChordShapeComparer<TEdo> Instance = new VoiceChordShapeComparer<TEdo>();
        protected override IComparer<IInterval<TEdo>> _intervalComparer
        {
            get => IntervalComparer<TEdo>.Instance;
        }
    }

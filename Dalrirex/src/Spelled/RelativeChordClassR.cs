/*
 * Defines a rooted chord made of relative interval classes, together with its concrete class. The
 * interface holds the operations as default methods: they read ToneClasses and Root and build
 * fresh instances through RelativeChordClassR.New, ChordClassR.New, RelativeChordClassRB.New or
 * ChordClassRShape.New, leaving the current object unchanged. The class only chooses the
 * interval-class comparers, stores the equivalence ratio and maps the many inherited getters onto
 * ChordClassBase.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public interface IRelativeChordClassR<TEdo> : Continuous.IRelativeChordClassR, IRelativeChordClass<TEdo>, IChordClassRShape<TEdo>, Enharmonic.IRelativeChordClassR<TEdo>, Spelling.IRelativeChordClassR, Common.IChordClassR<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClassR<TEdo>>, IComparable<IRelativeChordClassR<TEdo>>, IEquatable<IRelativeChordClassR<TEdo>> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The root is also exposed under the continuous, enharmonic and spelling views. Each
        /// returns the same spelled root, converted to that view's interval type.
        /// </summary>
        Continuous.IIntervalClass IGetRoot<Continuous.IIntervalClass>.Root => Root;
        Enharmonic.IIntervalClass<TEdo> IGetRoot<Enharmonic.IIntervalClass<TEdo>>.Root => Root;
        Spelling.IIntervalClass IGetRoot<Spelling.IIntervalClass>.Root => Root;

        /// <summary>
        /// The default body resolves through the generic IGetRoot getter. The class below
        /// implements this property explicitly, so for that class its own body is what callers get.
        /// </summary>
        new IIntervalClass<TEdo> Root => ((IGetRoot<IIntervalClass<TEdo>>)this).Root;
        bool Contains(IIntervalClass<TEdo> intervalClass) => ((Common.IChordClass<IIntervalClass<TEdo>>)this).Contains(intervalClass);

        /// <summary>
        /// Routes the generic transposition to the typed Transpose below.
        /// </summary>
        IRelativeChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassR<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// Moves every tone class and the root by the same interval, so each tone keeps its
        /// interval from the root. Only the reference point shifts.
        /// </summary>
        new IRelativeChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval)
        {
            var toneClasses = ((IRelativeChordClass<TEdo>)this).ToneClasses;
            return RelativeChordClassR<TEdo>.New(
                toneClasses.Select(p => p.Transpose(interval)),
                Root.Transpose(interval));
        }

        /// <summary>
        /// Anchors the chord at a pitch class: each relative tone and the root become the pitch
        /// transposed by that interval, giving an absolute ChordClassR. The cast throws
        /// InvalidCastException when pitch does not implement ITransposable over interval classes.
        /// </summary>
        IChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
        {
            var transposable = (ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)pitch;
            return ChordClassR<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(t => transposable.Transpose(t)),
                transposable.Transpose(Root));
        }

        /// <summary>
        /// Re-expresses the tones from the chord's own root, so the new root is the interval from
        /// the root to itself.
        /// </summary>
        [Obsolete]
        IRelativeChordClassR<TEdo> RelativelyToRoot() => RelativelyTo(Root);

        /// <summary>
        /// Re-expresses the chord from another reference: each tone and the root are replaced by
        /// the interval from pitch to them. The cast throws InvalidCastException when pitch does
        /// not implement IIntervalGSpace over interval classes.
        /// </summary>
        IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> pitch)
        {
            var space = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)pitch;
            return RelativeChordClassR<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(t => space.GetIntervalTo(t)),
                space.GetIntervalTo(Root));
        }

        /// <summary>
        /// Measures every tone from the root and passes only those intervals to ChordClassRShape.
        /// The result keeps the chord's structure but not the root's position.
        /// </summary>
        IChordClassRShape<TEdo> GetShape()
        {
            var space = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)Root;
            return ChordClassRShape<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses.Select(t => space.GetIntervalTo(t)));
        }

        /// <summary>
        /// Keeps the tone classes and swaps in the given root, which is passed straight to the
        /// constructor.
        /// </summary>
        IRelativeChordClassR<TEdo> SetRoot(IIntervalClass<TEdo> root) => RelativeChordClassR<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, root);
        /// <summary>
        /// Builds a form with both root and bass: it keeps the current tones and root and adds the
        /// given bass.
        /// </summary>
        IRelativeChordClassRB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordClassRB<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, bass, Root);

        /// <summary>
        /// Ordering and equality delegate to the singleton comparers, so IComparable, IEquatable
        /// and the comparer classes give the same answers.
        /// </summary>
        int IComparable<IRelativeChordClassR<TEdo>>.CompareTo(IRelativeChordClassR<TEdo>? other) => RelativeChordClassRComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IRelativeChordClassR<TEdo>>.Equals(IRelativeChordClassR<TEdo>? other) => RelativeChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
    }
    public class RelativeChordClassR<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassR<TEdo> where TEdo : IEdo<TEdo>
    {
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

        public Fraction EquivalenceRatio { get; }

        public static IRelativeChordClassR<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> root)
        {
            return new RelativeChordClassR<TEdo>(tones, root);
        }
        /// <summary>
        /// Bass and soprano are passed as default because this kind carries only a root. The ratio
        /// is computed from the same tones by Continuous.Op.GetAndValidateEquivalenceRatio.
        /// </summary>
        private RelativeChordClassR(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> root)
            : base(tones, root, default, default)
        {
            EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
        }

        /// <summary>
        /// These explicit members return base values, so the interface default for Root never runs
        /// for this class, and every shape and root view reads the one stored state.
        /// </summary>
        IIntervalClass<TEdo> IRelativeChordClassR<TEdo>.Root => base.Root;

        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => base.Intervals;

        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => base.Intervals;

        bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);

        IIntervalClass<TEdo> IGetRoot<IIntervalClass<TEdo>>.Root => base.Root;
    }
}

/*
 * Defines a spelled chord class with both a root and a bass, whose tones, root and bass are all
 * interval classes rather than pitch classes. The interface supplies default behaviour:
 * transposition, re-basing onto another interval, anchoring onto a concrete pitch, extracting a
 * root-relative shape, and replacing the bass or root. Each of these builds a fresh instance
 * through RelativeChordClassRB.New, so instances are never modified after creation. The concrete
 * class stores its members in ChordClassBase and routes the many inherited interface members to
 * those stored values. Ordering and equality go through the two singleton comparers at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    /// <summary>
    /// The repeated IntervalToBass and BassClass members let every inherited interface, both the
    /// enharmonic and the spelled variants, reach one spelled value.
    /// </summary>
    public interface IRelativeChordClassRB<TEdo> : IRelativeChordClassR<TEdo>, IRelativeChordClassB<TEdo>, IChordClassRShapeB<TEdo>, Enharmonic.IRelativeChordClassRB<TEdo>, Continuous.IRelativeChordClassRB, Spelling.IRelativeChordClassRB, Generic.IRelativeChordClassRB, Common.IChordClassRB<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClassRB<TEdo>>, IComparable<IRelativeChordClassRB<TEdo>>, IEquatable<IRelativeChordClassRB<TEdo>> where TEdo : IEdo<TEdo>
    {
        Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
        /// <summary>
        /// The bass is measured upward from the root, so a chord whose bass equals its root yields
        /// Root.GetIntervalTo(Root).
        /// </summary>
        new IIntervalClass<TEdo> IntervalToBass => Root.GetIntervalTo(BassClass);

        Enharmonic.IIntervalClass<TEdo> IGetBassClass<Enharmonic.IIntervalClass<TEdo>>.BassClass => BassClass;
        IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass;
        /// <summary>
        /// The cast makes this property read the IRelativeChordClassB member rather than call
        /// itself.
        /// </summary>
        new IIntervalClass<TEdo> BassClass => ((IRelativeChordClassB<TEdo>)this).BassClass;

        new bool Contains(IIntervalClass<TEdo> intervalClass) => ((Common.IChordClass<IIntervalClass<TEdo>>)this).Contains(intervalClass);
        IRelativeChordClassRB<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassRB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
        /// <summary>
        /// Tones, bass and root are all shifted by the same interval, so the spacing between them
        /// stays the same.
        /// </summary>
        new IRelativeChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordClassRB<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval), Root.Transpose(interval));
        /// <summary>
        /// Anchors the relative chord on a concrete pitch: each interval class becomes
        /// pitch.Transpose of it, producing an absolute chord class.
        /// </summary>
        IChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordClassRB<TEdo>.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass), pitch.Transpose(Root));
        [Obsolete] IRelativeChordClassRB<TEdo> RelativelyToBass() => RelativelyTo(BassClass);
        [Obsolete] IRelativeChordClassRB<TEdo> RelativelyToRoot() => RelativelyTo(Root);
        /// <summary>
        /// Re-expresses every member as the interval measured from the given interval class, so
        /// RelativelyTo(Root) yields a chord whose root is Root.GetIntervalTo(Root).
        /// </summary>
        IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordClassRB<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(BassClass), interval.GetIntervalTo(Root));
        /// <summary>
        /// The shape keeps only intervals measured from the root, and the bass is likewise measured
        /// from the root.
        /// </summary>
        IChordClassRShapeB<TEdo> GetShape() => ChordClassRShapeB<TEdo>.New(ToneClasses.Select(Root.GetIntervalTo), Root.GetIntervalTo(BassClass));
        /// <summary>
        /// The tone set is passed unchanged, so a bass outside the tones is stored as given.
        /// </summary>
        IRelativeChordClassRB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordClassRB<TEdo>.New(ToneClasses, bass, Root);
        IRelativeChordClassRB<TEdo> SetRoot(IIntervalClass<TEdo> root) => RelativeChordClassRB<TEdo>.New(ToneClasses, BassClass, root);
        /// <summary>
        /// Both CompareTo and Equals delegate to singletons, so every instance is ordered and
        /// matched by the same rules.
        /// </summary>
        int IComparable<IRelativeChordClassRB<TEdo>>.CompareTo(IRelativeChordClassRB<TEdo>? other) => RelativeChordClassRBComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IRelativeChordClassRB<TEdo>>.Equals(IRelativeChordClassRB<TEdo>? other) => RelativeChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }

    public partial class RelativeChordClassRB<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassRB<TEdo> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Tones and intervals are compared with the same interval-class equality.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
        /// <summary>
        /// Computed once at construction from the tones.
        /// </summary>
        public Infra.Fraction EquivalenceRatio { get; }


        public static new IRelativeChordClassRB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bassClass, IIntervalClass<TEdo> root) => new RelativeChordClassRB<TEdo>(tones, bassClass, root);
        /// <summary>
        /// Arguments arrive as bass then root but are handed to the base constructor as root then
        /// bass, so this order must be kept in step with ChordClassBase.
        /// </summary>
        private RelativeChordClassRB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bassClass, IIntervalClass<TEdo> root)
            : base(tones, root, bassClass, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
        /// <summary>
        /// These explicit implementations satisfy interfaces that declare the same member more than
        /// once, all returning the stored base values.
        /// </summary>
        IIntervalClass<TEdo> IRelativeChordClassRB<TEdo>.BassClass => base.BassClass;
        IIntervalClass<TEdo> IRelativeChordClassR<TEdo>.Root => base.Root;
        IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => base.BassClass;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => base.Intervals;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => base.Intervals;
        bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);
        IIntervalClass<TEdo> IGetRoot<IIntervalClass<TEdo>>.Root => base.Root;
        IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => base.BassClass;
    }

    public class RelativeChordClassRBComparer<TEdo> : ChordClassRBComparerBase<IRelativeChordClassRB<TEdo>, IIntervalClass<TEdo>> where TEdo : Dalrirex.Core.IEdo<TEdo>
    {
        /// <summary>
        /// Shared stateless instance. The public constructor still allows separate copies.
        /// </summary>
        public static readonly RelativeChordClassRBComparer<TEdo> Instance = new RelativeChordClassRBComparer<TEdo>();
        public RelativeChordClassRBComparer() {}
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }

    public class RelativeChordClassRBEqualityComparer<TEdo> : ChordClassRBEqualityComparerBase<IRelativeChordClassRB<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
    {
        public static readonly RelativeChordClassRBEqualityComparer<TEdo> Instance = new RelativeChordClassRBEqualityComparer<TEdo>();
        public RelativeChordClassRBEqualityComparer() { }
        /// <summary>
        /// Equality uses the interval-class equality comparer, and the base class is also given the
        /// matching ordering comparer.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
    }

}

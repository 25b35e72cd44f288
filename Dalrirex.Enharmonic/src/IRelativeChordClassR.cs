/*
 * Defines a chord class whose tones are interval classes in an EDO and which carries a root, and
 * supplies its concrete type. Most operations are default interface methods. Each one rebuilds the
 * chord through a factory: it either shifts every tone and the root by one interval, anchors them
 * to a pitch class, or measures them from a reference. Root reads are routed through the explicit
 * IGetRoot implementation, which the concrete class points at the root stored by ChordClassBase.
 * Ordering and equality go to shared singleton comparers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Enharmonic
{
    public interface IRelativeChordClassR<TEdo>
        : IRelativeChordClass<TEdo>, IChordClassRShape<TEdo>, IRelativeChordClassR,
          IGetRoot<Dalrirex.Continuous.IIntervalClass>,
          Common.IChordClassR<IIntervalClass<TEdo>>, IGetRoot<IIntervalClass<TEdo>>,
          ITransposable<IIntervalClass<TEdo>, IRelativeChordClassR<TEdo>>,
          IComparable<IRelativeChordClassR<TEdo>>, IEquatable<IRelativeChordClassR<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// The continuous-space root view returns the same EDO root, widened to the continuous
        /// interval-class type.
        /// </summary>
        Dalrirex.Continuous.IIntervalClass IGetRoot<Dalrirex.Continuous.IIntervalClass>.Root => Root;

        /// <summary>
        /// Every default method below reads the root here, and this goes through the explicit
        /// getter at the bottom of the concrete class.
        /// </summary>
        IIntervalClass<TEdo> Root => ((IGetRoot<IIntervalClass<TEdo>>)this).Root;

        /// <summary>
        /// Redeclared with new so callers get one Contains instead of an ambiguous choice among the
        /// inherited ones; it forwards to the common chord-class test.
        /// </summary>
        new bool Contains(IIntervalClass<TEdo> intervalClass)
            => ((Common.IChordClass<IIntervalClass<TEdo>>)this).Contains(intervalClass);

        /// <summary>
        /// Each tone and the root move by the same interval, so the root keeps its place among the
        /// tones; the result is a fresh relative chord, and this instance is not changed.
        /// </summary>
        new IRelativeChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => RelativeChordClassR<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses
                    .Select(p => ((ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)p).Transpose(interval)),
                ((ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)Root).Transpose(interval));
        /// <summary>
        /// Makes the generic transposition contract use the method above.
        /// </summary>
        IRelativeChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassR<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// Each tone and the root are turned into pitch classes by moving the given pitch by that
        /// interval class; the cast throws InvalidCastException if the pitch does not support that
        /// transposition.
        /// </summary>
        IChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
        {
            var start = (ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)pitch;
            return ChordClassR<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(start.Transpose),
                start.Transpose(Root));
        }

        /// <summary>
        /// Measures the interval from the root to every tone; the root becomes the implicit origin,
        /// so the shape stores no root of its own.
        /// </summary>
        IChordClassRShape<TEdo> GetShape()
        {
            var root = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)Root;
            return ChordClassRShape<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(root.GetIntervalTo));
        }

        [Obsolete] IRelativeChordClassR<TEdo> RelativelyToRoot() => RelativelyTo(Root);

        /// <summary>
        /// Expresses every tone and the root as the interval from the given reference; the
        /// reference becomes the new origin.
        /// </summary>
        IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> pitch)
        {
            var reference = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)pitch;
            return RelativeChordClassR<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(reference.GetIntervalTo),
                reference.GetIntervalTo(Root));
        }

        /// <summary>
        /// Keeps the tones and replaces only the root.
        /// </summary>
        IRelativeChordClassR<TEdo> SetRoot(IIntervalClass<TEdo> root)
            => RelativeChordClassR<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, root);

        /// <summary>
        /// Keeps the tones and the current root and adds a bass; the factory takes its arguments in
        /// the order tones, bass, root.
        /// </summary>
        IRelativeChordClassRB<TEdo> SetBass(IIntervalClass<TEdo> bass)
            => RelativeChordClassRB<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, bass, Root);

        int IComparable<IRelativeChordClassR<TEdo>>.CompareTo(IRelativeChordClassR<TEdo> other) => RelativeChordClassRComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordClassR<TEdo>>.Equals(IRelativeChordClassR<TEdo> other) => RelativeChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
    }

    public class RelativeChordClassR<TEdo>
        : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
          IRelativeChordClassR<TEdo>, IRelativeChordClassR
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Both tones and intervals are interval classes, so the base class uses the same equality
        /// test for both.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;

        /// <summary>
        /// Set once in the constructor from the tones, after the base has taken them.
        /// </summary>
        public Fraction EquivalenceRatio { get; }

        /// <summary>
        /// The constructor is private, so every instance comes from this factory and is seen
        /// through the interface.
        /// </summary>
        public static IRelativeChordClassR<TEdo> New(
            IEnumerable< IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> root) => new RelativeChordClassR<TEdo>(tones, root);

        private RelativeChordClassR(
            IEnumerable< IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> root)
            : base(tones, root, null, null)
        {
            EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
        }

        /// <summary>
        /// These explicit members forward to the base's stored values so that the interface
        /// defaults and the base class share one source of root and intervals.
        /// </summary>
        IIntervalClass<TEdo> IRelativeChordClassR<TEdo>.Root => Root;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;
        IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;

        bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ContainsInterval(intervalClass);
        IIntervalClass<TEdo> IGetRoot<IIntervalClass<TEdo>>.Root => Root;
    }
}

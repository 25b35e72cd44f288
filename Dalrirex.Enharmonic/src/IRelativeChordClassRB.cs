/*
 * Adds a bass to the rooted relative chord class. Every rebuilding operation carries the tones,
 * the bass and the root together. Each one moves, anchors or re-measures all three with the same
 * transposition or interval so they stay consistent. The bass is read through IGetBassClass, which
 * in turn reads the view of the chord that has a bass.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using System.Linq;

namespace Dalrirex.Enharmonic
{
    public interface IRelativeChordClassRB<TEdo>
        : IRelativeChordClassR<TEdo>, IRelativeChordClassB<TEdo>, IChordClassRShapeB<TEdo>, IRelativeChordClassRB,
          Common.IChordClassRB<IIntervalClass<TEdo>>, IGetBassClass<IIntervalClass<TEdo>>, IGetIntervalToBass<IIntervalClass<TEdo>>,
          ITransposable<IIntervalClass<TEdo>, IRelativeChordClassRB<TEdo>>,
          IComparable<IRelativeChordClassRB<TEdo>>, IEquatable<IRelativeChordClassRB<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Interval measured from the root up to the bass.
        /// </summary>
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass
            => ((IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)((IRelativeChordClassR<TEdo>)this).Root).GetIntervalTo(BassClass);
        /// <summary>
        /// The generic bass getter gives the stored bass class, read through the bass view.
        /// </summary>
        IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass
            => ((IRelativeChordClassB<TEdo>)this).BassClass;

        /// <summary>
        /// Reads the bass through the generic getter above.
        /// </summary>
        new IIntervalClass<TEdo> BassClass => ((IGetBassClass<IIntervalClass<TEdo>>)this).BassClass;

        /// <summary>
        /// Redeclared so calls on this interface resolve to a single Contains.
        /// </summary>
        new bool Contains(IIntervalClass<TEdo> intervalClass)
            => ((Common.IChordClass<IIntervalClass<TEdo>>)this).Contains(intervalClass);

        /// <summary>
        /// Tones, bass and root all move by the same interval; the factory takes them in the order
        /// tones, bass, root.
        /// </summary>
        new IRelativeChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval)
        {
            var root = ((IRelativeChordClassR<TEdo>)this).Root;
            return RelativeChordClassRB<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses
                    .Select(p => ((ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)p).Transpose(interval)),
                ((ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)BassClass).Transpose(interval),
                ((ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)root).Transpose(interval));
        }
        IRelativeChordClassRB<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassRB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// Anchors tones, bass and root to the given pitch class, which gives an absolute chord
        /// class with both root and bass.
        /// </summary>
        new IChordClassRB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
        {
            var start = (ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)pitch;
            return ChordClassRB<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(start.Transpose),
                start.Transpose(BassClass),
                start.Transpose(((IRelativeChordClassR<TEdo>)this).Root));
        }

        [Obsolete] new IRelativeChordClassRB<TEdo> RelativelyToRoot() => RelativelyTo(((IRelativeChordClassR<TEdo>)this).Root);

        /// <summary>
        /// Re-measures tones, bass and root from the given interval class, which becomes the
        /// origin.
        /// </summary>
        new IRelativeChordClassRB<TEdo> RelativelyTo(IIntervalClass<TEdo> interval)
        {
            var reference = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)interval;
            return RelativeChordClassRB<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(reference.GetIntervalTo),
                reference.GetIntervalTo(BassClass),
                reference.GetIntervalTo(((IRelativeChordClassR<TEdo>)this).Root));
        }

        /// <summary>
        /// Intervals are taken from the root to each tone and to the bass; the root itself becomes
        /// the shape's origin.
        /// </summary>
        new IChordClassRShapeB<TEdo> GetShape()
        {
            var root = (IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>)((IRelativeChordClassR<TEdo>)this).Root;
            return ChordClassRShapeB<TEdo>.New(
                ((IRelativeChordClass<TEdo>)this).ToneClasses.Select(root.GetIntervalTo),
                root.GetIntervalTo(BassClass));
        }

        /// <summary>
        /// Replaces the bass and keeps the root.
        /// </summary>
        new IRelativeChordClassRB<TEdo> SetBass(IIntervalClass<TEdo> bass)
            => RelativeChordClassRB<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, bass, ((IRelativeChordClassR<TEdo>)this).Root);

        /// <summary>
        /// Replaces the root and keeps the bass.
        /// </summary>
        new IRelativeChordClassRB<TEdo> SetRoot(IIntervalClass<TEdo> root)
            => RelativeChordClassRB<TEdo>.New(((IRelativeChordClass<TEdo>)this).ToneClasses, BassClass, root);

        /// <summary>
        /// Ordering and equality use the singleton comparers for the type with both root and bass,
        /// not the root-only ones.
        /// </summary>
        int IComparable<IRelativeChordClassRB<TEdo>>.CompareTo(IRelativeChordClassRB<TEdo> other) => RelativeChordClassRBComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordClassRB<TEdo>>.Equals(IRelativeChordClassRB<TEdo> other) => RelativeChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

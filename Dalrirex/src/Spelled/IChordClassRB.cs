using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    /// <summary>
    /// Chord class that has both a root and a bass class; combines the root-only and bass-only
    /// chord contracts and supplies shared defaults for them.
    /// </summary>
    public interface IChordClassRB<TEdo> : IChordClassR<TEdo>, IChordClassB<TEdo>, Enharmonic.IChordClassRB<TEdo>, IChordClassRShapeB<TEdo>, Spelling.IChordClassRB, Common.IChordClassRB<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IChordClassRB<TEdo>>, IComparable<IChordClassRB<TEdo>>, IEquatable<IChordClassRB<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>
        /// Both interval-to-bass views measure from the root up to the bass class, so a
        /// root-position chord yields the unison interval class.
        /// </summary>
        Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);

        /// <summary>
        /// Resolves the bass class inherited from several base interfaces to the single getter
        /// through IGetBassClass.
        /// </summary>
        new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

        /// <summary>
        /// Root, bass and every tone move by the same interval, so the root-to-bass relation and
        /// the shape from the root stay unchanged.
        /// </summary>
        new IChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => ChordClassRB<TEdo>.New(ToneClasses.Select((IPitchClass<TEdo> p) => p.Transpose(interval)), BassClass.Transpose(interval), Root.Transpose(interval));
        IChordClassRB<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassRB<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
            => Transpose(interval);

        /// <summary> Relatively to <see cref="BassClass"/> (this is to say bass class it the <see cref="IRelativePitchClass{TEdo}.Origin"/> of resulting <see cref="IRelativeChordClassRB{TEdo}"/>) </summary>
        [Obsolete]
        IRelativeChordClassRB<TEdo> RelativelyToBass() => RelativelyTo(BassClass);

        /// <summary> Relatively to any given pitch class </summary>
        IRelativeChordClassRB<TEdo> RelativelyTo(IPitchClass<TEdo> pitch)
            => RelativeChordClassRB<TEdo>.New(
                ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass), pitch.GetIntervalTo(Root));

        /// <returns><see cref="IChordClassRShapeB{TEdo}"/> for this <see cref="IChordClassRB{TEdo}"/>, intervals are taken from the root.</returns>
        IChordClassRShapeB<TEdo> GetShape() => ChordClassRShapeB<TEdo>.New(ToneClasses.Select(Root.GetIntervalTo), Root.GetIntervalTo(BassClass));

        /// <summary> Same tone classes and root. Bass class is set to given.</summary>
        IChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass) => ChordClassRB<TEdo>.New(ToneClasses, bass, Root);
        /// <summary> Same tone classes and bass class. Root is set to given.</summary>
        IChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root) => ChordClassRB<TEdo>.New(ToneClasses, BassClass, root);

        /// <summary>
        /// Ordering and equality go through shared singleton comparers so every implementation of
        /// this interface compares the same way.
        /// </summary>
        int IComparable<IChordClassRB<TEdo>>.CompareTo(IChordClassRB<TEdo> other) => ChordClassRBComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IChordClassRB<TEdo>>.Equals(IChordClassRB<TEdo> other) => ChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

/*
 * Default interface members give every spelled rooted chord class its operations, so an
 * implementing type such as ChordClassR only has to supply the stored tones and root.
 * Transposition, relative and shape views, and adding a bass all read the tone classes through the
 * IChordClass<TEdo> view. Each of these builds a new value through a static New factory rather
 * than altering this one. Root reads flow through the IGetRoot<IPitchClass<TEdo>> member, and
 * comparison and equality go through the singleton comparers defined alongside ChordClassR.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public interface IChordClassR<TEdo>
    : IChordClass<TEdo>, Enharmonic.IChordClass<TEdo>, Continuous.IChordClass
    , Common.IChordClass<Continuous.IPitchClass>, ITransposable<Continuous.IIntervalClass, Continuous.IChordClass>, IComparable<Continuous.IChordClass>, IEquatable<Continuous.IChordClass>
    , Common.IChordClass<Enharmonic.IPitchClass<TEdo>>, ITransposable<Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordClass<TEdo>>, IComparable<Enharmonic.IChordClass<TEdo>>, IEquatable<Enharmonic.IChordClass<TEdo>>
    , Spelling.IChordClass, Generic.IChordClass
    , Common.IChordClass<Generic.IPitchClass>, ITransposable<Generic.IIntervalClass, Generic.IChordClass>, IComparable<Generic.IChordClass>, IEquatable<Generic.IChordClass>
    , Common.IChordClass<Spelling.IPitchClass>, IComparable<Spelling.IChordClass>, IEquatable<Spelling.IChordClass>
    , Common.IChordClass<IPitchClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IChordClass<TEdo>>, IComparable<IChordClass<TEdo>>, IEquatable<IChordClass<TEdo>>
    , IChordClassRShape<TEdo>, Enharmonic.IChordClassRShape<TEdo>, IChordClassShape<Enharmonic.IIntervalClass<TEdo>>, IComparable<Enharmonic.IChordClassRShape<TEdo>>, IEquatable<Enharmonic.IChordClassRShape<TEdo>>
    , IChordClassShape<Spelled.IIntervalClass<TEdo>>, IComparable<IChordClassRShape<TEdo>>, IEquatable<IChordClassRShape<TEdo>>
    , Enharmonic.IChordClassR<TEdo>, Continuous.IChordClassR
    , Common.IChordClassR<Continuous.IPitchClass>, IGetRoot<Continuous.IPitchClass>, ITransposable<Continuous.IIntervalClass, Continuous.IChordClassR>, IComparable<Continuous.IChordClassR>, IEquatable<Continuous.IChordClassR>
    , Common.IChordClassR<Enharmonic.IPitchClass<TEdo>>, IGetRoot<Enharmonic.IPitchClass<TEdo>>, ITransposable<Enharmonic.IIntervalClass<TEdo>, Enharmonic.IChordClassR<TEdo>>, IComparable<Enharmonic.IChordClassR<TEdo>>, IEquatable<Enharmonic.IChordClassR<TEdo>>
    , Spelling.IChordClassR, Generic.IChordClassR
    , Common.IChordClassR<Generic.IPitchClass>, IGetRoot<Generic.IPitchClass>, ITransposable<Generic.IIntervalClass, Generic.IChordClassR>, IComparable<Generic.IChordClassR>, IEquatable<Generic.IChordClassR>
    , Common.IChordClassR<Spelling.IPitchClass>, IGetRoot<Spelling.IPitchClass>, IComparable<Spelling.IChordClassR>, IEquatable<Spelling.IChordClassR>
    , Common.IChordClassR<Spelled.IPitchClass<TEdo>>, IGetRoot<Spelled.IPitchClass<TEdo>>, ITransposable<Spelled.IIntervalClass<TEdo>, IChordClassR<TEdo>>, IComparable<IChordClassR<TEdo>>, IEquatable<IChordClassR<TEdo>>
    where TEdo : IEdo<TEdo>
{
    // The root getters of the continuous, enharmonic and spelling layers all return the same
    // spelled root, so every layer sees one root.
    Continuous.IPitchClass IGetRoot<Continuous.IPitchClass>.Root => Root;
    Enharmonic.IPitchClass<TEdo> IGetRoot<Enharmonic.IPitchClass<TEdo>>.Root => Root;
    Spelling.IPitchClass IGetRoot<Spelling.IPitchClass>.Root => Root;

    // Hides the inherited Root members behind one unambiguous getter; the cast selects the
    // IGetRoot member that ChordClassR implements as base.Root.
    public new IPitchClass<TEdo> Root => ((IGetRoot<IPitchClass<TEdo>>)this).Root;

    IChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassR<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
        => Transpose(interval);

    // Moves every tone class and the root by the same interval, so the root keeps its place among
    // the tones. The result is a new chord built by ChordClassR.New, which recomputes the
    // equivalence ratio from the transposed tones.
    public new IChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => ChordClassR<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
            Root.Transpose(interval));

    [Obsolete]
    public IRelativeChordClassR<TEdo> RelativelyToRoot()
        => RelativelyTo(Root);

    // The cast throws InvalidCastException if the given pitch class does not implement
    // IIntervalGSpace. Each tone, and the root, is replaced by the interval from that pitch to it.
    public IRelativeChordClassR<TEdo> RelativelyTo(IPitchClass<TEdo> pitch)
    {
        var space = (IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch;
        return RelativeChordClassR<TEdo>.New(
            ((IChordClass<TEdo>)this).ToneClasses.Select(p => space.GetIntervalTo(p)),
            space.GetIntervalTo(Root));
    }

    // Measures every tone from the root, so the shape keeps the chord's intervals but drops which
    // pitch class the chord stood on; the same cast as in RelativelyTo applies to Root.
    public IChordClassRShape<TEdo> GetShape()
    {
        var rootSpace = (IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)Root;
        return ChordClassRShape<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses.Select(p => rootSpace.GetIntervalTo(p)));
    }

    // Keeps the tones and root and adds a bass; note that ChordClassRB.New takes the bass before
    // the root.
    public IChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass)
        => ChordClassRB<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, bass, Root);

    // Ordering and equality are decided by the shared singleton comparers rather than by this
    // interface.
    int IComparable<IChordClassR<TEdo>>.CompareTo(IChordClassR<TEdo> other)
        => ChordClassRComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordClassR<TEdo>>.Equals(IChordClassR<TEdo> other)
        => ChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
}

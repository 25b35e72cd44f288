/*
 * Supplies default members that let a spelled chord class with a soprano act as its continuous,
 * enharmonic and spelling counterparts, and derive related chords from it. Each derived chord is
 * rebuilt from ToneClasses, read through IChordClass<TEdo>, plus the soprano. Transpose shifts
 * both by the same interval, RelativelyTo turns both into intervals from a reference pitch, and
 * SetBass keeps both and adds a bass. Ordering and equality go to the ChordClassS comparer
 * singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public interface IChordClassS<TEdo> : Spelling.IChordClassS,
        Enharmonic.IChordClassS<TEdo>,
        IChordClass<TEdo>,
        Common.IChordClassS<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IChordClassS<TEdo>>,
        IComparable<IChordClassS<TEdo>>,
        IEquatable<IChordClassS<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Each view returns the same spelled soprano, so all three views agree on which tone is on
        /// top.
        /// </summary>
        Continuous.IPitchClass IGetSopranoClass<Continuous.IPitchClass>.SopranoClass => SopranoClass;
        Enharmonic.IPitchClass<TEdo> IGetSopranoClass<Enharmonic.IPitchClass<TEdo>>.SopranoClass => SopranoClass;
        Spelling.IPitchClass IGetSopranoClass<Spelling.IPitchClass>.SopranoClass => SopranoClass;

        /// <summary>
        /// This resolves through IGetSopranoClass, so an implementer must supply that member.
        /// ChordClassS does so from its base.
        /// </summary>
        new IPitchClass<TEdo> SopranoClass => ((IGetSopranoClass<IPitchClass<TEdo>>)this).SopranoClass;

        IChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
            Transpose(interval);

        /// <summary>
        /// The soprano is transposed by the same interval as every tone, so it keeps the same
        /// position within the transposed chord.
        /// </summary>
        new IChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
            new ChordClassS<TEdo>(
                ((IChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
                SopranoClass.Transpose(interval));

        IRelativeChordClassS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);

        IRelativeChordClassS<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) =>
            RelativeChordClassS<TEdo>.New(
                ((IChordClass<TEdo>)this).ToneClasses.Select(pitch.GetIntervalTo),
                pitch.GetIntervalTo(SopranoClass));

        /// <summary>
        /// The bass is passed as given; nothing here checks that it is among the tones.
        /// </summary>
        IChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass) =>
            ChordClassBS<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, bass, SopranoClass);

        int IComparable<IChordClassS<TEdo>>.CompareTo(IChordClassS<TEdo> other) =>
            ChordClassSComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IChordClassS<TEdo>>.Equals(IChordClassS<TEdo> other) =>
            ChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

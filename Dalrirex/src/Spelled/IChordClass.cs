/*
 * Spelled chord class over IPitchClass<TEdo> that also serves the continuous, enharmonic, spelling
 * and generic chord-class views. Every ToneClasses view funnels to the
 * Common.IChordClass<IPitchClass<TEdo>> member, so an implementing type supplies only that
 * collection. Transposition, relative intervals and the root, bass or soprano variants are built
 * from those tones through the matching New factories. Ordering and equality go to shared comparer
 * singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using PitchClassEqualityComparer = Dalrirex.Continuous.PitchClassEqualityComparer;

namespace Dalrirex.Spelled;

public interface IChordClass<TEdo> :
    Dalrirex.Continuous.IChordClass,
    Dalrirex.Enharmonic.IChordClass<TEdo>,
    Spelling.IChordClass,
    Generic.IChordClass,
    Common.IChordClass<IPitchClass<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IChordClass<TEdo>>,
    IComparable<IChordClass<TEdo>>,
    IEquatable<IChordClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IReadOnlyCollection<Continuous.IPitchClass> Common.IChordClass<Continuous.IPitchClass>.ToneClasses =>
        ToneClasses;

    IReadOnlyCollection<Enharmonic.IPitchClass<TEdo>> Common.IChordClass<Enharmonic.IPitchClass<TEdo>>.ToneClasses =>
        ToneClasses;

    IReadOnlyCollection<Spelling.IPitchClass> Common.IChordClass<Spelling.IPitchClass>.ToneClasses => ToneClasses;

    new IReadOnlyCollection<IPitchClass<TEdo>> ToneClasses =>
        ((Common.IChordClass<IPitchClass<TEdo>>)this).ToneClasses;

    /// <summary>
    /// Membership is tested with the continuous or enharmonic comparer rather than spelled
    /// equality, so a match follows that level's notion of equal pitch classes.
    /// </summary>
    bool Common.IChordClass<Continuous.IPitchClass>.Contains(Continuous.IPitchClass pitchClass) =>
        ToneClasses.Any(t => PitchClassEqualityComparer.Instance.Equals(t, pitchClass));

    bool Common.IChordClass<Enharmonic.IPitchClass<TEdo>>.Contains(Enharmonic.IPitchClass<TEdo> pitchClass) =>
        ToneClasses.Any(t => Enharmonic.PitchClassEqualityComparer<TEdo>.Instance.Equals(t, pitchClass));

    IChordClass<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
        Transpose(interval);

    new IChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
        ChordClass<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)));

    /// <summary>
    /// Each tone class becomes the interval from pitch to it, in ToneClasses order.
    /// </summary>
    IRelativeChordClass<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) =>
        RelativeChordClass<TEdo>.New(ToneClasses.Select(pitch.GetIntervalTo));

    /// <summary>
    /// The given pitch class is paired with the same tones, and no membership check happens here.
    /// </summary>
    IChordClassR<TEdo> SetRoot(IPitchClass<TEdo> root) => ChordClassR<TEdo>.New(ToneClasses, root);

    IChordClassB<TEdo> SetBass(IPitchClass<TEdo> bass) => ChordClassB<TEdo>.New(ToneClasses, bass);

    IChordClassS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) => ChordClassS<TEdo>.New(ToneClasses, soprano);

    int IComparable<IChordClass<TEdo>>.CompareTo(IChordClass<TEdo> other) =>
        ChordClassComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordClass<TEdo>>.Equals(IChordClass<TEdo> other) =>
        ChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}

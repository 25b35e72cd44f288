/*
 * Lets a spelled voice chord prototype stand in for several generic common and enharmonic
 * interfaces, with each explicit member routed to one strongly typed member. Shape is read through
 * the common prototype-shape interface typed with IVoiceChordBShape, and the interval and
 * containment members are answered from that shape. Transpose and SetBass build new prototypes
 * from the same shape with a moved root or an added bass. Ordering and equality are handed to the
 * shared singleton comparers.
 */
using System;
using System.Collections.Generic;

using DalrirexCommon = Dalrirex.Common;
using DalrirexSpelling = Dalrirex.Spelling;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

/// <summary>
/// Represents a spelled chord prototype - a specific voicing in a given pitch class space (EDO),
/// with spelled pitch classes in each voice.
/// </summary>
public interface IVoiceChordPrototype<TEdo>
    : IVoiceChordPrototypeShape<TEdo>
    , IVoiceChordClassR<TEdo>
    , IChordPrototype<TEdo>
    , DalrirexCommon.IVoiceChordPrototype<IInterval<TEdo>, IPitchClass<TEdo>, IVoiceChordBShape<TEdo>>
    , DalrirexCommon.ITransposable<IIntervalClass<TEdo>, IVoiceChordPrototype<TEdo>>
     , IEquatable<IVoiceChordPrototype<TEdo>>
    , IComparable<IVoiceChordPrototype<TEdo>>

    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Both explicit Shape views resolve to the `new` Shape below, so every typed view yields the
    /// same shape object.
    /// </summary>
    IChordBShape<TEdo> DalrirexCommon.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>.Shape => Shape;

    IChordBShape<TEdo> DalrirexCommon.IChordPrototype<IInterval<TEdo>, IPitchClass<TEdo>, IChordBShape<TEdo>>.Shape => Shape;

    /// <summary>
    /// Reads Shape through the common interface typed with IVoiceChordBShape, which the
    /// implementing class has to supply.
    /// </summary>
    new IVoiceChordBShape<TEdo> Shape => ((DalrirexCommon.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IVoiceChordBShape<TEdo>>)this).Shape;

    IReadOnlyCollection<IIntervalClass<TEdo>> DalrirexCommon.IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;

    /// <summary>
    /// The enharmonic interval view is answered from the same shape intervals as the spelled view.
    /// </summary>
    IReadOnlyCollection<Dalrirex.Enharmonic.IIntervalClass<TEdo>> DalrirexCommon.IChordClassShape<Dalrirex.Enharmonic.IIntervalClass<TEdo>>.Intervals => Shape.Intervals;

    new IReadOnlyCollection<IIntervalClass<TEdo>> Intervals => Shape.Intervals;

    /// <summary>
    /// Containment is checked on the shape's interval classes, not on this chord's pitch classes.
    /// </summary>
    bool DalrirexCommon.IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => ((IChordBShape<TEdo>)Shape).Contains(intervalClass);

    /// <summary>
    /// Counts the pitch-class voices, each spelling apart from the others.
    /// </summary>
    IEnumerable<(IPitchClass<TEdo> Voice, int Count)> DalrirexCommon.IHasVoices<IPitchClass<TEdo>>.GetVoiceCounts()
        => ((DalrirexCommon.IHasVoices<IPitchClass<TEdo>>)this).Voices.GroupBy(p => p, PitchClassEqualityComparer<TEdo>.Instance).Select(g => (g.Key, g.Count()));

    /// <summary>
    /// Calls made through the common transposable interface get the same result as the typed
    /// Transpose.
    /// </summary>
    IVoiceChordPrototype<TEdo> DalrirexCommon.ITransposable<IIntervalClass<TEdo>, IVoiceChordPrototype<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

    new IVoiceChordPrototype<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        // Only the root moves and the shape stays as it is, so the voices are derived again from
        // the transposed root by the constructor.
        return VoiceChordPrototype<TEdo>.New(Shape, Root.Transpose(interval));
    }

    /// <summary>
    /// Creates a VoiceChordPrototypeB by setting a specific bass.
    /// </summary>
    IVoiceChordPrototypeB<TEdo> SetBass(IPitchClass<TEdo> bass) => VoiceChordPrototypeB<TEdo>.New(Shape, Root, bass);

    /// <summary>
    /// How a null other is ordered is left to the comparer.
    /// </summary>
    int IComparable<IVoiceChordPrototype<TEdo>>.CompareTo(IVoiceChordPrototype<TEdo>? other) =>
        VoiceChordPrototypeComparer<TEdo>.Instance.Compare(this, other);

    /// <summary>
    /// Equality goes through the equality comparer singleton rather than through reference
    /// identity.
    /// </summary>
    bool IEquatable<IVoiceChordPrototype<TEdo>>.Equals(IVoiceChordPrototype<TEdo>? other) =>
        VoiceChordPrototypeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

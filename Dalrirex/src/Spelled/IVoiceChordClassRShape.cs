/*
 * Describes a spelled voice chord-class shape: a collection of interval classes, kept as an
 * ordered voice list, that can be moved, anchored to a root or given a bass. Each operation builds
 * a new object through a static New factory and leaves this one unchanged. Comparison and equality
 * go to shared singleton comparers.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public interface IVoiceChordClassRShape<TEdo>
    : Enharmonic.IVoiceChordClassRShape<TEdo>,
        Common.IVoiceChordClassShape<IIntervalClass<TEdo>>,
        IChordClassRShape<TEdo>,
        IHasVoices<IIntervalClass<TEdo>>,
        System.IComparable<IVoiceChordClassRShape<TEdo>>,
        System.IEquatable<IVoiceChordClassRShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Hides the inherited Voices members with one list typed to spelled interval classes. The
    /// explicit members below return this same list to the enharmonic and common views.
    /// </summary>
    new IReadOnlyList<IIntervalClass<TEdo>> Voices { get; }

    /// <summary>
    /// The cast picks the Intervals of the common chord-class-shape interface, so this name has one
    /// meaning among the several inherited ones.
    /// </summary>
    public IReadOnlyCollection<IIntervalClass<TEdo>> Intervals => ((IChordClassShape<IIntervalClass<TEdo>>)this).Intervals;

    IReadOnlyList<Enharmonic.IIntervalClass<TEdo>> Enharmonic.IVoiceChordClassRShape<TEdo>.Voices => Voices;
    IReadOnlyList<IIntervalClass<TEdo>> Common.IHasVoices<IIntervalClass<TEdo>>.Voices => Voices;

    /// <summary>
    /// The enharmonic view reads the spelled voice counts.
    /// </summary>
    IEnumerable<(Enharmonic.IIntervalClass<TEdo> Voice, int Count)> IHasVoices<Enharmonic.IIntervalClass<TEdo>>.GetVoiceCounts()
        => ((IHasVoices<IIntervalClass<TEdo>>)this).GetVoiceCounts().Select(c => ((Enharmonic.IIntervalClass<TEdo>)c.Voice, c.Count));

    /// <summary>
    /// Every interval is shifted by the same amount, and the result carries no bass.
    /// </summary>
    public new IVoiceChordClassRShape<TEdo> Transpose(IIntervalClass<TEdo> interval) => VoiceChordClassRShape<TEdo>.New(
        Intervals.Select(i => i.Transpose(interval))
    );

    /// <summary>
    /// Each interval becomes a pitch class by transposing the root by it. For root C with a unison,
    /// a major third and a fifth, the tones are C, E and G.
    /// </summary>
    public new IVoiceChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root) => VoiceChordClassR<TEdo>.New(
        Intervals.Select(root.Transpose),
        root
    );

    /// <summary>
    /// Each interval is placed on the given root interval, as in AbsolutelyFrom.
    /// </summary>
    public new IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> root) => RelativeChordClassR<TEdo>.New(
        Intervals.Select(root.Transpose),
        root
    );

    /// <summary>
    /// Keeps the current intervals and adds the given bass, giving the bass-aware shape type.
    /// </summary>
    public new IVoiceChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass) =>
        VoiceChordClassRShapeB<TEdo>.New(Intervals, bass);

    /// <summary>
    /// Ordering and equality use the same singleton comparers whether they are reached through this
    /// interface or directly.
    /// </summary>
    int System.IComparable<IVoiceChordClassRShape<TEdo>>.CompareTo(IVoiceChordClassRShape<TEdo> other) =>
        VoiceChordClassShapeComparer<TEdo>.Instance.Compare(this, other);

    bool System.IEquatable<IVoiceChordClassRShape<TEdo>>.Equals(IVoiceChordClassRShape<TEdo> other) =>
        VoiceChordClassShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/*
 * Describes a chord shape as interval classes with no fixed pitch. A shape turns into a real chord
 * by applying its intervals to a root pitch class, or into a relative chord by applying them to a
 * root interval. Adding a bass interval gives a bassed shape. Ordering and equality use the shape
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordClassRShape<TEdo> : Dalrirex.Common.IVoiceChordClassShape<IIntervalClass<TEdo>>,
    IComparable<IVoiceChordClassRShape<TEdo>>, IEquatable<IVoiceChordClassRShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    #region Other

    /// <summary>
    /// Hides the base Voices, and the explicit member below routes the base view back to this one.
    /// </summary>
    new IReadOnlyList<IIntervalClass<TEdo>> Voices { get; }

    #endregion Other

    #region Other overrides

    /// <summary>
    /// Forwards to the IChordClassShape view, so the implementing class supplies the interval
    /// collection.
    /// </summary>
    new IReadOnlyCollection<IIntervalClass<TEdo>> Intervals =>
        ((IChordClassShape<IIntervalClass<TEdo>>)this).Intervals;

    IReadOnlyList<IIntervalClass<TEdo>> IHasVoices<IIntervalClass<TEdo>>.Voices =>
        Voices;

    #endregion Other overrides

    #region Interval-specific methods

    IVoiceChordClassR<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
    {
        // Each interval transposes the given root, so the tones are the root moved by each
        // interval, and the root is stored as given.
        return VoiceChordClassR<TEdo>.New(this.Intervals.Select(root.Transpose), root);
    }

    IRelativeChordClassR<TEdo> RelativelyTo(IIntervalClass<TEdo> root)
    {
        // Each interval is added to the given root interval, so the root is among the tones.
        return RelativeChordClassR<TEdo>.New(this.Intervals.Select(root.Transpose), root);
    }

    /// <summary>
    /// The intervals are copied unchanged, and only the bass interval is added.
    /// </summary>
    new IVoiceChordClassRShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
    {
        return VoiceChordClassRShapeB<TEdo>.New(this.Intervals, bass);
    }

    #endregion Interval-specific methods

    #region GOT Interface methods

    int IComparable<IVoiceChordClassRShape<TEdo>>.CompareTo(IVoiceChordClassRShape<TEdo>? other)
    {
        // The comparer is the general shape comparer, not a rooted one.
        return VoiceChordClassShapeComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IVoiceChordClassRShape<TEdo>>.Equals(IVoiceChordClassRShape<TEdo>? other)
    {
        // Equality matches the shared shape comparer used by CompareTo, so the two stay
        // consistent.
        return VoiceChordClassShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
    }

    #endregion GOT Interface methods
}

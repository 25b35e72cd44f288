/*
 * Extends the generic chord-scale shape with chord-class queries and with conversions that place
 * the shape at a root, given either as an absolute pitch class or as a relative interval class.
 * Comparison and equality go to the shape comparers.
 */
using Dalrirex.Common;

namespace Dalrirex.Enharmonic;

/// <summary>
/// See <see cref="Dalrirex.Common.IChordScaleShape{T}" />.
/// </summary>
/// <typeparam name="TEdo">The EDO to perform calculations inside.</typeparam>
public interface IChordScaleShape<TEdo> : IScaleShape<TEdo>, Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>,
    IComparable<IChordScaleShape<TEdo>>, IEquatable<IChordScaleShape<TEdo>>
where TEdo : IEdo<TEdo>
{
    IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordClassesB(PlayRootOptions rootPlayed = default);
    IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(PlayRootOptions rootPlayed = default);
    IChordPrototypeShape<TEdo> GetMinimalChordClass();
    IChordPrototypeShape<TEdo> GetMaximalChordClass();

    /// <summary>
    /// The resulting scale's tones are this shape's intervals transposed from the given pitch
    /// class.
    /// </summary>
    IChordScale<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordScale<TEdo>.New(this, pitch);

    IRelativeChordScale<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordScale<TEdo>.New(this, interval);

    int IComparable<IChordScaleShape<TEdo>>.CompareTo(IChordScaleShape<TEdo>? other) => ChordScaleShapeComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IChordScaleShape<TEdo>>.Equals(IChordScaleShape<TEdo>? other) => ChordScaleShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

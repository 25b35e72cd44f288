using System.Collections.Generic;


namespace Dalrirex.Common
{
    /// <summary>
    /// A construct that represents the shape between a chord and its chord
    /// scales.
    /// </summary>
    /// <typeparam name="TIntv">
    /// What does each interval of the container has to be.
    /// </typeparam>
    public interface IChordScaleShape<TIntv>
    {
        /// <summary>
        /// Indexable and ordered, unlike the filtered views below, which are plain enumerables.
        /// </summary>
        IReadOnlyList<IChordScaleShapeDegree<TIntv>> Degrees { get; }

        /// <summary>
        /// Returns false when the shape has no degree at that interval.
        /// </summary>
        bool TryGetDegree(
            TIntv interval,
            out IChordScaleShapeDegree<TIntv> degree
        );

        /// <summary>
        /// Filtered views of Degrees grouped by function.
        /// </summary>
        IEnumerable<IChordScaleShapeDegree<TIntv>> HarmonicTones { get; }

        IEnumerable<IChordScaleShapeDegree<TIntv>> ChordTones { get; }

        IEnumerable<IChordScaleShapeDegree<TIntv>> HarmonicTensions { get; }

        IEnumerable<IChordScaleShapeDegree<TIntv>> MelodicTensions { get; }
    }
}

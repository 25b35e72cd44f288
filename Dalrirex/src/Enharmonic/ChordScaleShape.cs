/*
 * Holds a chord-scale's degrees as a sorted, de-duplicated list and derives from it the chord
 * tones, tensions, bass candidates and chord classes that can be voiced over it. Degrees is set
 * once through its init accessor, which sorts and filters the input. Every other member reads that
 * list, and IntervalDegrees caches a projection of it. The tone queries return lazy sequences that
 * filter Degrees on each degree's Function and flags. GetChordClasses joins the mandatory tones
 * with each subset of the optional tones, and GetChordClassesB pairs each such class with every
 * bass tone it contains.
 */
namespace Dalrirex.Enharmonic
{
    using Dalrirex.Core;
    using Dalrirex.Common;
    using Dalrirex.Infra;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    [DebuggerDisplay("{ToString()}")]
    public class ChordScaleShape<TEdo> : IChordScaleShape<TEdo> where TEdo : IEdo<TEdo>
    {
        private static readonly ChordScaleShapeDegreeComparer<IInterval<TEdo>> _degreeComparer
            = new ChordScaleShapeDegreeComparer<IInterval<TEdo>>(
                IntervalComparer<TEdo>.Instance);

        /// <summary>
        /// Used by the Degrees initializer to drop duplicates after sorting; it is built over the
        /// interval equality comparer.
        /// </summary>
        private static readonly ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>> _degreeEqualityComparer
            = new ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>>(
                IntervalEqualityComparer<TEdo>.Instance);

        /// <summary>
        /// Assigned only by the required Degrees initializer, so it is non-null once construction
        /// finishes.
        /// </summary>
        private IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> _degrees = null!;

        /// <summary>
        /// Filled lazily by IntervalDegrees; Degrees cannot change after init, so the cached array
        /// never goes stale.
        /// </summary>
        private IReadOnlyList<IIntervalClass<TEdo>>? _intervalDegrees;

        public required IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Degrees
        {
            get => _degrees;
            // OrderBy is stable and Distinct keeps the first of any equal degrees, so of two
            // duplicates the one earlier after sorting wins; ToArray fixes the result so later
            // reads do not re-run the query.
            init => _degrees = value
                .OrderBy(d => d.Interval, IntervalClassComparer<TEdo>.Instance)
                .Distinct(_degreeEqualityComparer)
                .ToArray();
        }

        public IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees
        {
            get
            {
                _intervalDegrees ??= Degrees.Select(d => d.Interval).ToArray();
                return _intervalDegrees;
            }
        }

        public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> ChordTones
        {
            get
            {
                return this.Degrees
                    .Where(d => d.Function.Equals(ChordScaleFunction.ChordTone));
            }
        }

        public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTensions
        {
            get
            {
                return this.Degrees
                    .Where(d => d.Function.Equals(ChordScaleFunction.HarmonicTension));
            }
        }

        public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> MelodicTensions
        {
            get
            {
                return this.Degrees
                    .Where(d => d.Function.Equals(ChordScaleFunction.MelodicTension));
            }
        }

        public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTones
        {
            get
            {
                // Chord tones come before harmonic tensions; melodic tensions are left out, so
                // they never reach the mandatory or optional tone lists.
                return ChordTones.Concat(HarmonicTensions);
            }
        }

        public IEnumerable<IInterval<TEdo>> BassTones
        {
            get
            {
                // The unison comes first, so the root is a bass tone even when no chord tone is
                // marked IsPossibleBass.
                return ChordTones
                    .Where(d => d.IsPossibleBass)
                    .Select(d => d.Interval)
                    .Prepend(Interval.Unison<TEdo>());
            }
        }

        public IEnumerable<IInterval<TEdo>> MandatoryChordTones
        {
            get
            {
                return HarmonicTones
                    .Where(d => d.IsOptional == false)
                    .Select(d => d.Interval);
            }
        }

        public IEnumerable<IInterval<TEdo>> OptionalChordTones
        {
            get
            {
                return HarmonicTones
                    .Where(d => d.IsOptional)
                    .Select(d => d.Interval);
            }
        }

        public bool TryGetDegree(IInterval<TEdo> interval, out IChordScaleShapeDegree<IInterval<TEdo>>? degree)
        {
            var eqCmp = IntervalEqualityComparer<TEdo>.Instance;

            // Takes the first degree whose interval matches; when none does, degree is null and
            // the method returns false.
            degree = Degrees.FirstOrDefault(d => eqCmp.Equals(d.Interval, interval));

            return !(degree is null);
        }

        public bool ContainsInterval(IIntervalClass<TEdo> interval)
        {
            var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;

            return IntervalDegrees.Any(i => eqCmp.Equals(i, interval));
        }

        public IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = default)
        {
            // Yields one shape per bass tone the class contains, in BassTones order; a class
            // holding the unison and one other possible bass yields two shapes.
            foreach (var cc in GetChordClasses(playRoot))
            {
                foreach (var bass in BassTones)
                {
                    if (cc.ContainsInterval(bass))
                    {
                        yield return cc.SetBass(bass);
                    }
                }
            }
        }

        /// <summary>
        /// With the default option (Always) only chords that include the root are given; Sometimes
        /// gives them first, then the same shapes with the root omitted.
        /// </summary>
        public IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(PlayRootOptions playRoot = default)
        {
            // Never skips this root-included pass, Always skips the root-omitted pass below, and
            // any other value runs both, root-included shapes first.
            if (playRoot != PlayRootOptions.Never)
            {
                foreach (var cc in GetChordClasses(omitRoot: false))
                {
                    yield return cc;
                }
            }

            if (playRoot != PlayRootOptions.Always)
            {
                foreach (var cc in GetChordClasses(omitRoot: true))
                {
                    yield return cc;
                }
            }
        }

        public IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(bool omitRoot)
        {
            var mandatoryTones = MandatoryChordTones;

            if (!omitRoot)
            {
                // The unison stands for the root and is added only when the root is kept.
                mandatoryTones = mandatoryTones.Prepend(Interval.Unison<TEdo>());
            }

            // Each subset from PowerSet gives one class of all mandatory tones plus that subset;
            // with three optional tones a full power set gives eight classes.
            foreach (var optionals in OptionalChordTones.PowerSet())
            {
                yield return ChordPrototypeShape<TEdo>.New(mandatoryTones.Concat(optionals));
            }
        }

        public IChordPrototypeShape<TEdo> GetMinimalChordClass()
        {
            // No unison is added here, so the root appears only if a mandatory harmonic degree
            // holds it; the same holds for GetMaximalChordClass.
            return ChordPrototypeShape<TEdo>.New(MandatoryChordTones);
        }

        public IChordPrototypeShape<TEdo> GetMaximalChordClass()
        {
            return ChordPrototypeShape<TEdo>.New(MandatoryChordTones.Concat(OptionalChordTones));
        }

        public override string ToString()
        {
            return "❬ " + string.Join(" ",
                Degrees.Select(t => t.Interval.ToString())) + " ❭";
        }
    }
}

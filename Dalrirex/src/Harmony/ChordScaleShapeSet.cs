/*
 * Holds, for each interval class, the candidate degrees that may occupy it, and a single
 * chord-scale shape is formed by picking one degree per class. Shape queries narrow a copy of that
 * map filter by filter and return either a narrowed set or an empty union. Absolute queries need a
 * root: when none is given, every pitch class of the EDO is tried as root, spelled with sharps
 * from C. Shapes are enumerated in interval-class order, and chord prototypes derived from them
 * are deduplicated across shapes.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Harmony
{
    using Dalrirex.Spelled;

    public class ChordScaleShapeSet<TEdo> : IChordScaleShapeSet<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Each array lists the alternative degrees for one interval-class slot. Narrowing replaces
        /// whole arrays in a copied dictionary rather than changing these arrays.
        /// </summary>
        private readonly IReadOnlyDictionary<Enharmonic.IIntervalClass<TEdo>, IChordScaleShapeDegree<IInterval<TEdo>>[]> _degreeDict;

        private IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> Degrees
            => _degreeDict.Values.SelectMany(d => d);

        private IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> MandatoryTones
            => Degrees.Where(d => !d.IsOptional);

        private IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> MandatoryChordTones
            => Degrees.Where(d => d.Function == ChordScaleFunction.ChordTone && !d.IsOptional);

        public ChordScaleShapeSet(IReadOnlyDictionary<Enharmonic.IIntervalClass<TEdo>, IChordScaleShapeDegree<IInterval<TEdo>>[]> degreeDict)
        {
            _degreeDict = degreeDict;
        }

        /// <summary>
        /// Failed matches return an empty ChordScaleShapeSetUnion instead, so an instance of this
        /// class is never empty.
        /// </summary>
        public bool IsEmpty => false;

        public IEnumerable<ChordScaleShapeSet<TEdo>> GetSimpleChordScaleSets()
        {
            yield return this;
        }

        public IEnumerable<IChordScaleSet<TEdo>> Match(ChordScaleQuery<TEdo> query)
        {
            var edo = Edo.GetSingleton<TEdo>();
            // A query that already has a root gives at most this single result.
            if (this.TryMatch(query, out var set))
            {
                yield return set;
                yield break;
            }

            // This is reached only when the first attempt failed. With a root present it yields
            // nothing; without one, it may yield one set per pitch class that fits.
            if (query.Root is null)
            {
                // Sharp-preferring spelling rooted at C gives each pitch class a single spelled
                // name to use as the trial root.
                var chromatic = IntervalSpellingMap.PreferSharps<TEdo>().SetRoot(PitchClass<TEdo>.C);
                foreach(var pc in Enharmonic.PitchClass.All<TEdo>())
                {
                    var spelled = chromatic.Spell(pc);
                    if (this.TryMatch(query.SetRoot(spelled), out var derivedSet))
                    {
                        yield return derivedSet;
                    }
                }
            }
        }

        private bool TryMatch(ChordScaleQuery<TEdo> query, out ChordScaleSet<TEdo>? set)
        {
            // A rootless query fails here, which is what sends Match into its loop over candidate
            // roots.
            if (query.Root is not null && this.TryMatch(query.GetShape(), out var shapeSet))
            {
                set = shapeSet.AbsolutelyFrom(query.Root);
                return true;
            }
            set = null;
            return false;
        }

        public IChordScaleShapeSet<TEdo> Match(ChordScaleShapeQuery<TEdo> query)
        {
            if (this.TryMatch(query, out var set))
            {
                return set;
            }

            return new ChordScaleShapeSetUnion<TEdo>([]);
        }
        private bool TryMatch(ChordScaleShapeQuery<TEdo> query, out ChordScaleShapeSet<TEdo>? set)
        {
            set = null;
            // Copying with the interval-class comparer keeps this set's own map unchanged and lets
            // query tones find their keys by class equality.
            var degreeDict = _degreeDict.ToDictionary(Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance);

            // For each class outside the allowed harmonic tones, degrees that would sound as
            // harmony (mandatory chord tones or tensions) are dropped. Classes with no such
            // degrees are skipped. If dropping them leaves a class empty, the match fails; for
            // example, a class holding only a mandatory chord tone rejects the whole set.
            if (query.PossibleHarmonicTones is not null)
            {
                foreach (var c in _degreeDict.Keys)
                {
                    var array = degreeDict[c];
                    var existing = array.Where(d => d.Function == ChordScaleFunction.ChordTone && !d.IsOptional || d.Function == ChordScaleFunction.HarmonicTension).ToArray();
                    if(existing.Length == 0)
                    {
                        continue;
                    }
                    if (!query.PossibleHarmonicTones.Contains(c, Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance))
                    {
                        var remaining = array.Except(existing).ToArray();
                        if (remaining.Length == 0)
                        {
                            return false;
                        }
                        degreeDict[c] = remaining;
                    }
                }
            }

            // Each required harmonic tone must be present, and its slot keeps only chord tones
            // (optional ones included) or tensions.
            foreach (var required in query.RequiredHarmonicTones)
            {
                if(!degreeDict.TryGetValue(required, out var array))
                {
                    return false;
                }
                var possible = array.Where(d => d.Function == ChordScaleFunction.ChordTone || d.Function == ChordScaleFunction.HarmonicTension).ToArray();
                if (possible.Length == 0)
                {
                    return false;
                }
                degreeDict[required] = possible;
            }

            // Required scale tones only have to be present; the reassignment leaves their slot
            // unchanged.
            foreach (var required in query.RequiredScaleTones)
            {
                if (!degreeDict.TryGetValue(required, out var array))
                {
                    return false;
                }
                degreeDict[required] = array;
            }

            // These filters run on the results of the earlier ones. A class required both as a
            // chord tone and as a tension ends up empty and fails at the later step.
            foreach (var required in query.RequiredChordTones)
            {
                if (!degreeDict.TryGetValue(required, out var array))
                {
                    return false;
                }
                var possible = array.Where(d => d.Function == ChordScaleFunction.ChordTone).ToArray();
                if (possible.Length == 0)
                {
                    return false;
                }
                degreeDict[required] = possible;
            }

            foreach (var required in query.RequiredHarmonicTensions)
            {
                if (!degreeDict.TryGetValue(required, out var array))
                {
                    return false;
                }
                var possible = array.Where(d => d.Function == ChordScaleFunction.HarmonicTension).ToArray();
                if (possible.Length == 0)
                {
                    return false;
                }
                degreeDict[required] = possible;
            }

            // The bass is only checked, not narrowed: at least one degree in that class must allow
            // being the bass.
            if(query.PossibleBass is not null)
            {
                if(!degreeDict.TryGetValue(query.PossibleBass, out var array) || array.All(d => !d.IsPossibleBass))
                {
                    return false;
                }
            }

            // Classes the query did not name keep all their candidates, and the arrays are shared
            // with this set.
            set = new(degreeDict);
            return true;
        }

        /// <summary>
        /// Slots are sorted by interval class, so the degrees in each shape follow ascending
        /// interval class, one per class.
        /// </summary>
        public IEnumerable<IChordScaleShape<TEdo>> GetChordScales()
        {
            return _degreeDict
                .OrderBy(kv => kv.Key, Enharmonic.IntervalClassComparer<TEdo>.Instance)
                .Select(kv => kv.Value)
                .CartesianProduct()
                .Select(degrees => new ChordScaleShape<TEdo> { Degrees = degrees.ToArray() });
        }

        public IEnumerable<IChordPrototypeShape<TEdo>> GetChordPrototypes(PlayRootOptions playRoot = PlayRootOptions.Always)
        {
            // Every shape contributes its prototypes for the given root option, and duplicates
            // produced by different shapes are removed.
            return this.GetChordScales().SelectMany(c => c.GetChordClasses(playRoot)).Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);
        }

        public IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordPrototypesB(PlayRootOptions playRoot = PlayRootOptions.Always)
        {
            return this.GetChordScales().SelectMany(c => c.GetChordClassesB(playRoot)).Distinct(ChordPrototypeShapeBEqualityComparer<TEdo>.Instance);
        }

        /// <summary>
        /// Each shape contributes one prototype, and shapes that reduce to the same prototype
        /// collapse into one.
        /// </summary>
        public IEnumerable<IChordPrototypeShape<TEdo>> GetMinimalChordPrototypes()
            => this.GetChordScales().Select(c => c.GetMinimalChordClass()).Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);

        public IEnumerable<IChordPrototypeShape<TEdo>> GetMaximalChordPrototypes()
            => this.GetChordScales().Select(c => c.GetMaximalChordClass()).Distinct(ChordPrototypeShapeEqualityComparer<TEdo>.Instance);

        /// <summary>
        /// Unison transposition keeps degrees relative to the root itself.
        /// </summary>
        public IRelativeChordScaleSet<TEdo> RelativelyToRoot() => this.RelativelyTo(Interval<TEdo>.Unison);

        /// <summary>
        /// The explicit interface members forward to the public overloads, which return the
        /// concrete set types.
        /// </summary>
        IRelativeChordScaleSet<TEdo> IChordScaleShapeSet<TEdo>.RelativelyTo(IIntervalClass<TEdo> transposition)
        {
            return this.RelativelyTo(transposition);
        }
        public RelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> transposition)
        {
            return new RelativeChordScaleSet<TEdo>(transposition, this);
        }

        IChordScaleSet<TEdo> IChordScaleShapeSet<TEdo>.AbsolutelyFrom(IPitchClass<TEdo> root)
        {
            return this.AbsolutelyFrom(root);
        }
        public ChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root)
        {
            return new ChordScaleSet<TEdo>(root, this);
        }
    }
}

/*
 * Snaps arbitrary pitches onto a fixed set of pitch classes that share one equivalence ratio.
 * Create validates the ratio and indexes the classes. Map(IPitch) takes the pitch's ContainedJust
 * count and its conformed class, looks the class up, and hands the count to SetRange on the stored
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous;

public class PitchContinuousMap<TPtch, TPtchCls> where TPtch : IPitch where TPtchCls : IPitchClass, IConformed<TPtch, TPtchCls> {
    private readonly Fraction _equivalenceRatio;
    private readonly Dictionary<IPitchClass,TPtchCls> _map;

    public static PitchContinuousMap<TPtch, TPtchCls> Create(IEnumerable<TPtchCls> pitchClasses) {
        var equivalenceRatio = Op.GetAndValidateEquivalenceRatio(pitchClasses);
        var comparer = new PitchClassEqualityComparer();
        // Throws when the sequence is empty or mixes ratios, and ToDictionary throws if two
        // classes are equal under PitchClassEqualityComparer.
        return new(equivalenceRatio, pitchClasses.ToDictionary(p => (IPitchClass)p, comparer));
    }

    private PitchContinuousMap(Fraction equivalenceRatio, Dictionary<IPitchClass, TPtchCls> map) {
        _equivalenceRatio = equivalenceRatio;
        _map = map;
    }

    public TPtch Map(IPitch pitch) {
        var contained = pitch.ContainedJust(_equivalenceRatio);
        return ((IConformed<TPtch, TPtchCls>)Map(pitch.Conform(_equivalenceRatio))).SetRange(contained);
    }
    public TPtchCls Map(IPitchClass pitchClass) {
        // The indexer throws KeyNotFoundException when no stored class matches.
        return _map[pitchClass];
    }
}

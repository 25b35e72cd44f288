/*
 * Builds a concrete chord from a voice shape, a root and a bass class. Each interval voice of the
 * shape is transposed from the root into a pitch class. The base class then receives the root, the
 * raw intervals, those pitch classes and the bass. The overridden comparers decide how the base
 * compares tones and orders intervals. Every explicit interface member forwards to the same base
 * BassClass, ToneClasses, Contains or EquivalenceRatio, so each interface view reports identical
 * values.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public partial class VoiceChordPrototypeB<TEdo>
    : VoiceChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IVoiceChordPrototypeB<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Returned by Shape; the base constructor receives only the shape's voices, not the shape
    /// itself.
    /// </summary>
    private readonly IVoiceChordBShape<TEdo> _shape;
    
    protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer { get { return PitchClassEqualityComparer<TEdo>.Instance; } }

    protected override IEqualityComparer<IInterval<TEdo>> IntervalEqualityComparer { get { return Spelled.IntervalEqualityComparer<TEdo>.Instance; } }

    protected override IComparer<IInterval<TEdo>> IntervalComparer { get { return Spelled.IntervalComparer<TEdo>.Instance; } }
    
    public override IVoiceChordBShape<TEdo> Shape
    {
        get { return _shape; }
    }

    IReadOnlyList<IPitchClass<TEdo>> IVoiceChordClass<TEdo>.Voices
    {
        get { return PitchClassVoices; }
    }

    IReadOnlyList<IPitchClass<TEdo>> IHasVoices<IPitchClass<TEdo>>.Voices
    {
        get { return PitchClassVoices; }
    }

    public IReadOnlyList<IPitchClass<TEdo>> PitchClassVoices { get; }
    
    public static IVoiceChordPrototypeB<TEdo> New(IVoiceChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bassClass)
    {
        return new VoiceChordPrototypeB<TEdo>(shape, root, bassClass);
    }
    private VoiceChordPrototypeB(IVoiceChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bassClass)
        : base(root, shape.Voices, shape.Voices.Select(root.Transpose), bassClass)
    {
        _shape = shape;
        // The voices are transposed again here, apart from the sequence passed to base, then
        // sorted by PitchClassComparer. ToArray fixes that order once. A doubled interval yields
        // two equal pitch classes, and both stay in the list because nothing removes duplicates.
        PitchClassVoices = shape.Voices.Select(root.Transpose).OrderBy(x => x, PitchClassComparer<TEdo>.Instance).ToArray();
    }

    IPitchClass<TEdo> IVoiceChordPrototypeB<TEdo>.BassClass { get { return BassClass; } }

    IPitchClass<TEdo> IVoiceChordClassRB<TEdo>.BassClass { get { return BassClass; } }

    IPitchClass<TEdo> IVoiceChordClassB<TEdo>.BassClass { get { return BassClass; } }

    IReadOnlyCollection<IPitchClass<TEdo>> IVoiceChordClass<TEdo>.ToneClasses { get { return ToneClasses; } }

    IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass { get { return BassClass; } }

    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass { get { return BassClass; } }

    IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses { get { return ToneClasses; } }

    Infra.Fraction Continuous.IChordClass.EquivalenceRatio { get { return EquivalenceRatio; } }

    IReadOnlyCollection<IPitchClass<TEdo>> Common.IChordClass<IPitchClass<TEdo>>.ToneClasses { get { return ToneClasses; } }

    bool Common.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass)
    {  
        return Contains(pitchClass);
    }

    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass { get { return BassClass; } }
}

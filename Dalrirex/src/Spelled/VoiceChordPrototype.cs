/*
 * Builds a spelled voice chord from a shape and a root by transposing the root by each voice
 * interval of the shape. Those pitch classes go to the base class in shape order and are also
 * stored sorted by pitch-class order. The overridden comparer properties set how the base class
 * matches tones and intervals. The explicit interface members forward to the base class or to the
 * sorted voices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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
public class VoiceChordPrototype<TEdo>
    : VoiceChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IVoiceChordPrototype<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Set once in the constructor and returned unchanged by Shape.
    /// </summary>
    private readonly IVoiceChordBShape<TEdo> _shape;

   /// <summary>
   /// The base class uses these spelled comparers when it matches tones and intervals.
   /// </summary>
   protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer
        => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IInterval<TEdo>> IntervalEqualityComparer
        => Spelled.IntervalEqualityComparer<TEdo>.Instance;

    protected override IComparer<IInterval<TEdo>> IntervalComparer
        => Spelled.IntervalComparer<TEdo>.Instance;

    public override IVoiceChordBShape<TEdo> Shape => _shape;

    /// <summary>
    /// Both voice views return the sorted array, so callers see the same order through either
    /// interface, and GetVoiceCounts groups this list.
    /// </summary>
    IReadOnlyList<IPitchClass<TEdo>> IVoiceChordClass<TEdo>.Voices => PitchClassVoices;
    IReadOnlyList<IPitchClass<TEdo>> DalrirexCommon.IHasVoices<IPitchClass<TEdo>>.Voices => PitchClassVoices;
    public IReadOnlyList<IPitchClass<TEdo>> PitchClassVoices { get; }

    /// <summary>
    /// Factory typed as the interface, used by Transpose in the interface.
    /// </summary>
    public static IVoiceChordPrototype<TEdo> New(IVoiceChordBShape<TEdo> shape, IPitchClass<TEdo> root)
        => new VoiceChordPrototype<TEdo>(shape, root);

    public VoiceChordPrototype(IVoiceChordBShape<TEdo> shape, IPitchClass<TEdo> root)
        : base(root, shape.Voices, shape.Voices.Select(root.Transpose))
    {
        _shape = shape;
        // The voices are transposed a second time and then sorted, so their order can differ from
        // the shape's voice order; ToArray keeps later reads from transposing again.
        PitchClassVoices = shape.Voices.Select(root.Transpose).OrderBy(x => x, PitchClassComparer<TEdo>.Instance).ToArray();
    }

    IReadOnlyCollection<IPitchClass<TEdo>> IVoiceChordClass<TEdo>.ToneClasses => base.ToneClasses;
    IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses => base.ToneClasses;
    /// <summary>
    /// The equivalence ratio comes from the base class as it stands.
    /// </summary>
    Dalrirex.Infra.Fraction Dalrirex.Continuous.IChordClass.EquivalenceRatio => base.EquivalenceRatio;
    IReadOnlyCollection<IPitchClass<TEdo>> DalrirexCommon.IChordClass<IPitchClass<TEdo>>.ToneClasses => base.ToneClasses;
    bool DalrirexCommon.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass) =>
        base.Contains(pitchClass);
}

using Dalrirex.Common;
using Dalrirex.Generic;
using Dalrirex.Spelled;

namespace Dalrirex.Harmony;

public interface IKeySignature<TEdo> : ITransposable<IIntervalClass<TEdo>, IKeySignature<TEdo>>,
    IEquatable<IKeySignature<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Major and minor keys share one signature; Spell maps any pitch class onto its major-scale
    /// spelling.
    /// </summary>
    public ITonalKey<TEdo> MajorKey { get; }
    public ITonalKey<TEdo> MinorKey { get; }
    public IPitchClass<TEdo> Spell(IPitchClass pitchClass);

    bool IEquatable<IKeySignature<TEdo>>.Equals(IKeySignature<TEdo>? other)
    {
        // Default equality is by spelling, so enharmonic signatures differ.
        return KeySignatureEqualityComparer<TEdo>.SpelledInstance.Equals(this, other);
    }

    IPitch<TEdo> Spell(IPitch pitch)
    {
        // The octave range of the input pitch is kept; only the spelling changes.
        return Spell((IPitchClass)pitch).SetRange(pitch.Range);
    }

    bool IsNatural(IPitchClass<TEdo> pitchClass);
}

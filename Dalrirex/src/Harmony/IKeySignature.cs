/*
 * Pairs a major key with a minor key and spells generic pitch classes or pitches through them.
 */
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public interface IKeySignature<TEdo> : ITransposable<IIntervalClass<TEdo>, IKeySignature<TEdo>>,
    IEquatable<IKeySignature<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public ITonalKey<TEdo> MajorKey { get; }
    public ITonalKey<TEdo> MinorKey { get; }
    public IPitchClass<TEdo> Spell(Generic.IPitchClass pitchClass);

    /// <summary>
    /// Equality compares the major keys and the minor keys by spelling.
    /// </summary>
    bool IEquatable<IKeySignature<TEdo>>.Equals(IKeySignature<TEdo>? other)
    {
        return KeySignatureEqualityComparer<TEdo>.SpelledInstance.Equals(this, other);
    }

    /// <summary>
    /// The pitch's pitch class is spelled first, and then the pitch's Range is restored.
    /// </summary>
    IPitch<TEdo> Spell(Generic.IPitch pitch)
    {
        return Spell((Generic.IPitchClass)pitch).SetRange(pitch.Range);
    }

    bool IsNatural(IPitchClass<TEdo> pitchClass);
}

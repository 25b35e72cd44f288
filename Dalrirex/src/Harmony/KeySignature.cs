using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

[System.Diagnostics.DebuggerDisplay("{ToString()}")]
public class KeySignature<TEdo> : IKeySignature<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Keys are compared by note name, so each of the seven scale degrees is reached from any
    /// alteration of its name.
    /// </summary>
    private Dictionary<Generic.IPitchClass, IPitchClass<TEdo>> _spellingMap;

    public static KeySignature<TEdo> C = new(PitchClass<TEdo>.C,
        new PitchClass<TEdo>(NoteName.A, 0));
    
    public ITonalKey<TEdo> MajorKey { get; }
    public ITonalKey<TEdo> MinorKey { get; }

    public KeySignature(ITonalKey<TEdo> tonalKey)
    {
        // Whichever key is given, the other is derived as its relative, so major and minor always
        // stay paired.
        var relativeKey = tonalKey.GetRelativeKey();
        (MajorKey, MinorKey) = tonalKey.Tonality == Tonality.Major
            ? (tonalKey, relativeKey)
            : (relativeKey, tonalKey);
        ComputeSpellingMap(MajorKey.Tonic);
    }

    /// <summary>
    /// The minor tonic is taken as given and is not checked to be the relative of the major tonic.
    /// </summary>
    public KeySignature(IPitchClass<TEdo> majorTonic, IPitchClass<TEdo> minorTonic)
    {
        MajorKey = new TonalKey<TEdo>(majorTonic, Tonality.Major);
        MinorKey = new TonalKey<TEdo>(minorTonic, Tonality.Minor);
        ComputeSpellingMap(MajorKey.Tonic);
    }

    private void ComputeSpellingMap(IPitchClass<TEdo> majorTonic)
    {
        var edo = Dalrirex.Core.Edo.GetSingleton<TEdo>();
        // The seven major-scale degrees are entered by note name, so every letter is a key and a
        // pitch outside the scale finds the degree with its letter.
        _spellingMap = Dalrirex.Spelled.ScaleShape.GetMajor<TEdo>().AbsolutelyFrom(majorTonic)
            .Degrees.ToDictionary(d => (Generic.IPitchClass)d, d => d, Generic.PitchClassEqualityComparer.Instance);
    }

    public IPitchClass<TEdo> Spell(Generic.IPitchClass pitchClass)
    {
        // Looked up by note name alone, so the alteration given is replaced by the key's.
        return _spellingMap[pitchClass];
    }

    public bool IsNatural(IPitchClass<TEdo> pitch)
    {
        var spelledPitch = _spellingMap[pitch];
        // Natural means the pitch is already spelled as the scale spells it, not merely sounding
        // the same.
        return Dalrirex.Spelled.PitchClassEqualityComparer<TEdo>.Instance.Equals(pitch, spelledPitch);
    }

    public IKeySignature<TEdo> Transpose(IIntervalClass<TEdo> intervalClass)
    {
        // Rebuilt from the transposed major key; the minor key follows as its relative.
        return new KeySignature<TEdo>(MajorKey.Transpose(intervalClass));
    }

    public override string ToString()
    {
        return $"{MajorKey} / {MinorKey}";
    }

    public bool Equals(IKeySignature<TEdo>? other)
    {
        return KeySignatureEqualityComparer<TEdo>.SpelledInstance.Equals(this, other);
    }

    public override bool Equals(object? obj)
    {
        return obj is IKeySignature<TEdo> keySignature && Equals(keySignature);
    }

    public override int GetHashCode()
    {
        // Hashes with the spelled comparer, in step with the spelled Equals.
        return HashCode.Combine(TonalKeyEqualityComparer<TEdo>.SpelledInstance.GetHashCode(MajorKey),
            TonalKeyEqualityComparer<TEdo>.SpelledInstance.GetHashCode(MinorKey));
    }
}

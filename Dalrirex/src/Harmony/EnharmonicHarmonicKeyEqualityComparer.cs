/*
 * Compares harmonic keys with the enharmonic pitch-class comparer applied to their tonics. Two
 * tonal keys are equal when their tonalities and tonics match, and two modal keys are equal when
 * their modes and tonics match. A tonal key never equals a modal key.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Harmony;

public class EnharmonicHarmonicKeyEqualityComparer<TEdo> : IEqualityComparer<IHarmonicKey<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly EnharmonicHarmonicKeyEqualityComparer<TEdo> Instance = new();
    private static readonly IEqualityComparer<Enharmonic.IPitchClass<TEdo>> _pitchClassEqualityComparer =
        Enharmonic.PitchClassEqualityComparer<TEdo>.Instance;

    public bool Equals(IHarmonicKey<TEdo>? x, IHarmonicKey<TEdo>? y)
    {
        var xNull = x is null;
        var yNull = y is null;
        if (xNull && yNull)
            return true;
        if (xNull != yNull)
            return false;

        // The tonal check comes first, so a pair that mixes a tonal key with a modal key falls
        // through to false.
        if (x is ITonalKey<TEdo> xTonalKey && y is ITonalKey<TEdo> yTonalKey)
            return xTonalKey.Tonality.Equals(yTonalKey.Tonality) &&
                   _pitchClassEqualityComparer.Equals(xTonalKey.Tonic, yTonalKey.Tonic);
        else if (x is IModalKey<TEdo> xModalKey && y is IModalKey<TEdo> yModalKey)
            return xModalKey.Mode.Equals(yModalKey.Mode) &&
                   _pitchClassEqualityComparer.Equals(xModalKey.Tonic, yModalKey.Tonic);
        return false;
    }

    public int GetHashCode([DisallowNull] IHarmonicKey<TEdo> obj)
    {
        // Each hash uses the same tonic comparer as Equals, so equal keys hash alike.
        if (obj is ITonalKey<TEdo> tonalKey)
            return HashCode.Combine(tonalKey.Tonality, _pitchClassEqualityComparer.GetHashCode(tonalKey.Tonic));

        if (obj is IModalKey<TEdo> modalKey)
            return HashCode.Combine(modalKey.Mode.GetHashCode(), _pitchClassEqualityComparer.GetHashCode(modalKey.Tonic));
    
        // A key that is neither tonal nor modal throws here, although Equals returns false for it.
        throw new NotSupportedException();
    }
}

/*
 * Compares key signatures through a supplied tonal-key comparer. The two shared instances compare
 * tonics either enharmonically or by spelling.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dalrirex.Harmony;

public class KeySignatureEqualityComparer<TEdo> : IEqualityComparer<IKeySignature<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly KeySignatureEqualityComparer<TEdo> EnharmonicInstance =
        new(TonalKeyEqualityComparer<TEdo>.EnharmonicInstance);

    public static readonly KeySignatureEqualityComparer<TEdo> SpelledInstance =
        new(TonalKeyEqualityComparer<TEdo>.SpelledInstance);

    private readonly IEqualityComparer<ITonalKey<TEdo>> _keyEqCmp;

    /// <summary>
    /// The comparer given here is applied to whole tonal keys.
    /// </summary>
    public KeySignatureEqualityComparer(IEqualityComparer<ITonalKey<TEdo>> pitchClassEqCmp)
    {
        _keyEqCmp = pitchClassEqCmp;
    }

    public bool Equals(IKeySignature<TEdo>? x, IKeySignature<TEdo>? y)
    {
        var xNull = x is null;
        var yNull = y is null;
        if (xNull && yNull)
            return true;
        if (xNull != yNull)
            return false;
        // The signatures are equal only when both the major keys and the minor keys match.
        return _keyEqCmp.Equals(x.MajorKey, y.MajorKey) && _keyEqCmp.Equals(x.MinorKey, y.MinorKey);
    }

    public int GetHashCode([DisallowNull] IKeySignature<TEdo> obj)
    {
        // The hash uses the same comparer as Equals, which keeps the two consistent.
        return HashCode.Combine(_keyEqCmp.GetHashCode(obj.MajorKey), _keyEqCmp.GetHashCode(obj.MinorKey));
    }
}

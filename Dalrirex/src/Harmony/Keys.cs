/*
 * Models harmonic keys as a key type (a mode, or a tonality without a tonic) plus a tonic pitch
 * class. Each key class derives from its key-type class, and SetTonic on a type builds the
 * matching key, so ModalKeyType gives a ModalKey and TonalKeyType gives a TonalKey. Tonal keys get
 * transposition, relative keys and equality through default interface members. Equality compares
 * the mode or tonality and the tonic through a pitch-class comparer. TonalKeyEqualityComparer lets
 * callers choose which tonic comparer to use, and modes are identified by name alone.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

#region ModalKey

[DebuggerDisplay ("{ToString()}")]
public class ModalKeyType<TEdo> : IModalKeyType<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IMode<TEdo> Mode { get; }

    public ModalKeyType (IMode<TEdo> mode)
    {
        Mode = mode;
    }

    public IModalKey<TEdo> SetTonic (IPitchClass<TEdo> tonic)
    {
        return new ModalKey<TEdo> (tonic, Mode);
    }

    public override string ToString ()
    {
        return Mode.ToString ();
    }

    /// <summary>
    /// Only the mode is compared, so a modal key type and any modal key with the same mode count as
    /// equal through this overload; a tonal key type gives false.
    /// </summary>
    public bool Equals (IKeyType<TEdo>? other)
    {
        var x = other as IModalKeyType<TEdo>;

        if (x == null)
            return false;

        return Mode.Equals (x.Mode);
    }

    public override int GetHashCode ()
    {
        // Hashes the mode alone to stay consistent with the mode-only Equals above.
        return HashCode.Combine (Mode.GetHashCode ());
    }
}

[DebuggerDisplay ("{ToString()}")]
public class ModalKey<TEdo> :
    ModalKeyType<TEdo>,
    IModalKey<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Tonic { get; }

    public ModalKey (IPitchClass<TEdo> tonic, IMode<TEdo> mode) : base (mode)
    {
        Tonic = tonic;
    }

    public override string ToString ()
    {
        return $"{Tonic} {Mode}";
    }

    /// <summary>
    /// Requires a modal key whose tonic matches under the pitch-class comparer and whose mode is
    /// equal; a tonal key is never equal.
    /// </summary>
    public bool Equals (IHarmonicKey<TEdo>? other)
    {
        var x = other as IModalKey<TEdo>;
        return x != null &&
            PitchClassEqualityComparer<TEdo>.Instance.Equals (Tonic, x.Tonic) &&
            Mode.Equals (x.Mode);
    }

    public override int GetHashCode ()
    {
        // Combines the comparer's tonic hash with the mode hash, so keys equal under Equals hash
        // alike.
        return HashCode.Combine (PitchClassEqualityComparer<TEdo>.Instance.GetHashCode (Tonic), Mode.GetHashCode ());
    }
}

#endregion

#region TonalKey

public interface ITonalKeyType<TEdo> : IKeyType<TEdo>
    where TEdo : IEdo<TEdo>
{
    Tonality Tonality { get; }

    ITonalKey<TEdo> SetTonic (IPitchClass<TEdo> tonic);

    /// <summary>
    /// The default members fix the harmony type as Tonal and route the untyped SetTonic to the
    /// typed one, so implementers write only the ITonalKey-returning version.
    /// </summary>
    HarmonyType IKeyType<TEdo>.HarmonyType => HarmonyType.Tonal;

    IHarmonicKey<TEdo> IKeyType<TEdo>.SetTonic (IPitchClass<TEdo> tonic) => SetTonic (tonic);
}

public interface ITonalKey<TEdo> :
    IHarmonicKey<TEdo>,
    IEquatable<IHarmonicKey<TEdo>>,
    ITonalKeyType<TEdo>,
    ITransposable<IIntervalClass<TEdo>, ITonalKey<TEdo>>,
    IEquatable<ITonalKey<TEdo>>
    where TEdo : IEdo<TEdo>
{
    IKeySignature<TEdo> KeySignature { get; }

    /// <summary>
    /// Picks the tonal form among the inherited Transpose members.
    /// </summary>
    new ITonalKey<TEdo> Transpose (IIntervalClass<TEdo> intervalClass);

    /// <summary>
    /// Major goes up a major sixth to its relative minor and minor goes down a major sixth to its
    /// relative major; degree change 5 with no alteration is the major sixth.
    /// </summary>
    ITonalKey<TEdo> GetRelativeKey()
    {
        var sixth = Spelled.IntervalClass.New<TEdo> (5, 0);
        var sixthDir = Tonality == Tonality.Major ?
            sixth : sixth.Reverse();
        // The relative key of Major is Minor and vice-versa
        Tonality tonality = Tonality == Tonality.Major ?
            Tonality.Minor : Tonality.Major;
        // The result is always a new TonalKey whatever the implementing class; for a C major key
        // the tonic goes up a major sixth to A and the tonality flips, giving A minor.
        return new TonalKey<TEdo> (Tonic.Transpose (sixthDir), tonality);
    }

    /// <summary>
    /// The key type is the tonality without the tonic.
    /// </summary>
    IKeyType<TEdo> IHarmonicKey<TEdo>.HarmonicKeyType => new TonalKeyType<TEdo> (Tonality);

    /// <summary>
    /// Routes the IHarmonicKey Transpose to the tonal one, so transposing through the base
    /// interface still yields a tonal key.
    /// </summary>
    IHarmonicKey<TEdo> ITransposable<IIntervalClass<TEdo>, IHarmonicKey<TEdo>>.Transpose (IIntervalClass<TEdo> intervalClass) =>
        Transpose (intervalClass);

    /// <summary>
    /// Any non-tonal key is unequal; a tonal key goes on to the typed Equals below.
    /// </summary>
    bool IEquatable<IHarmonicKey<TEdo>>.Equals (IHarmonicKey<TEdo>? other)
    {
        var x = other as ITonalKey<TEdo>;
        return x != null && Equals (x);
    }

    /// <summary>
    /// Tonality must match and the tonics must be equal under the pitch-class comparer.
    /// </summary>
    bool IEquatable<ITonalKey<TEdo>>.Equals (ITonalKey<TEdo>? other)
    {
        return other != null &&
            Tonality.Equals (other.Tonality) &&
            PitchClassEqualityComparer<TEdo>.Instance.Equals (Tonic, other.Tonic);
    }
}


[DebuggerDisplay ("{ToString()}")]
public class TonalKeyType<TEdo> : ITonalKeyType<TEdo>
    where TEdo : IEdo<TEdo>
{
    public Tonality Tonality { get; }

    public TonalKeyType (Tonality tonality)
    {
        Tonality = tonality;
    }

    public ITonalKey<TEdo> SetTonic (IPitchClass<TEdo> tonic)
    {
        return new TonalKey<TEdo> (tonic, Tonality);
    }

    public override string ToString ()
    {
        // Lower-cases the enum name, so Minor prints as "minor".
        return Tonality.ToString ().ToLowerInvariant ();
    }

    public bool Equals (IKeyType<TEdo>? other)
    {
        var x = other as ITonalKeyType<TEdo>;
        // Compares tonality only, so a tonal key type equals any tonal key of the same tonality
        // through this overload.
        return x != null && Tonality.Equals (x.Tonality);
    }

    public override int GetHashCode ()
    {
        return HashCode.Combine (Tonality);
    }
}

[DebuggerDisplay ("{ToString()}")]
public class TonalKey<TEdo> :
    TonalKeyType<TEdo>,
    ITonalKey<TEdo>
    where TEdo : IEdo<TEdo>
{
    public IPitchClass<TEdo> Tonic { get; }

    /// <summary>
    /// A new KeySignature is built from this key on every access.
    /// </summary>
    public IKeySignature<TEdo> KeySignature => new KeySignature<TEdo> (this);

    public TonalKey (IPitchClass<TEdo> tonic, Tonality tonality) : base (tonality)
    {
        Tonic = tonic;
    }

    public ITonalKey<TEdo> Transpose (IIntervalClass<TEdo> intervalClass)
    {
        return new TonalKey<TEdo> (Tonic.Transpose (intervalClass),
            Tonality);
    }

    public override string ToString ()
    {
        // Minor appends "m" to the tonic's text and major appends nothing.
        string qual = (Tonality == Tonality.Minor) ? "m" : "";
        return $"{Tonic}{qual}";
    }

    public override int GetHashCode ()
    {
        // Uses tonality and the comparer's tonic hash, matching the interface equality, which
        // compares both.
        return HashCode.Combine (Tonality, PitchClassEqualityComparer<TEdo>.Instance.GetHashCode (Tonic));
    }
}

public class TonalKeyEqualityComparer<TEdo> : IEqualityComparer<ITonalKey<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The two shared instances differ only in the tonic comparer they wrap, one from the
    /// Enharmonic namespace and one from Spelled.
    /// </summary>
    public static readonly TonalKeyEqualityComparer<TEdo> EnharmonicInstance =
        new (Enharmonic.PitchClassEqualityComparer<TEdo>.Instance);
    public static readonly TonalKeyEqualityComparer<TEdo> SpelledInstance =
        new (Spelled.PitchClassEqualityComparer<TEdo>.Instance);

    private readonly IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqCmp;

    public TonalKeyEqualityComparer (IEqualityComparer<IPitchClass<TEdo>> pitchClassEqCmp)
    {
        _pitchClassEqCmp = pitchClassEqCmp;
    }

    /// <summary>
    /// Two nulls are equal and a single null is unequal, so the null-forgiving dereferences below
    /// run only when both keys are present.
    /// </summary>
    public bool Equals (ITonalKey<TEdo>? x, ITonalKey<TEdo>? y)
    {
        bool xNull = x == null;
        bool yNull = y == null;
        if (xNull && yNull)
            return true;
        if (xNull || yNull)
            return false;
        return x!.Tonality == y!.Tonality &&
            _pitchClassEqCmp.Equals (x.Tonic, y.Tonic);
    }

    /// <summary>
    /// Hashes the tonic with the same comparer that Equals uses, so keys this comparer calls equal
    /// land in the same bucket.
    /// </summary>
    public int GetHashCode ([DisallowNull] ITonalKey<TEdo> obj)
    {
        return HashCode.Combine (obj.Tonality,
            _pitchClassEqCmp.GetHashCode (obj.Tonic));
    }
}



#endregion

#region Mode

public partial interface IMode<TEdo> : IEquatable<IMode<TEdo>> where TEdo : IEdo<TEdo>
{
}

[DebuggerDisplay ("{ToString()}")]
public class Mode<TEdo> : IMode<TEdo>
    where TEdo : IEdo<TEdo>
{
    public string Name { get; }

    public IScaleShape<TEdo> Scale { get; }

    public IReadOnlyList<IIntervalClass<TEdo>> CharacteristicDegrees { get; }

    public Mode (string name, IScaleShape<TEdo> scale, IEnumerable<IIntervalClass<TEdo>> characteristicDegrees)
    {
        Name = name;
        Scale = scale;
        // ToArray enumerates the sequence once and stores its own array, so a lazy sequence is not
        // enumerated again on later reads.
        CharacteristicDegrees = characteristicDegrees.ToArray();
    }

    /// <summary>
    /// Modes with the same name are equal even when their scales or characteristic degrees differ;
    /// GetHashCode uses the name alone to match.
    /// </summary>
    public bool Equals (IMode<TEdo>? other)
    {
        return other != null && Name.Equals (other.Name);
    }

    public override int GetHashCode ()
    {
        return Name.GetHashCode ();
    }

    public override string ToString ()
    {
        return Name;
    }
}

#endregion

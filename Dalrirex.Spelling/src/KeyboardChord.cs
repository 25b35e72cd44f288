/*
 * Describes a spelled chord laid out for two hands, joining its chord and bass-and-soprano class
 * views with the Generic and Common keyboard forms. Each hand is read from the Common keyboard
 * chord typed with spelled pitches. Ordering and equality go through singleton comparers that plug
 * spelled pitch comparison into shared base logic.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Generic;

namespace Dalrirex.Spelling;

public interface IKeyboardChord
    : Dalrirex.Generic.IKeyboardChord,
      IChord,
      IChordClassBS,
      Dalrirex.Common.IKeyboardChord<IPitch>,
      IComparable<IKeyboardChord>,
      IEquatable<IKeyboardChord>
{
    IReadOnlyList<Dalrirex.Generic.IPitch> Dalrirex.Common.IKeyboardChord<Dalrirex.Generic.IPitch>.LeftHand => LeftHand;
    new IReadOnlyList<IPitch> LeftHand => ((Dalrirex.Common.IKeyboardChord<IPitch>)this).LeftHand;
    IReadOnlyList<Dalrirex.Generic.IPitch> Dalrirex.Common.IKeyboardChord<Dalrirex.Generic.IPitch>.RightHand => RightHand;
    new IReadOnlyList<IPitch> RightHand => ((Dalrirex.Common.IKeyboardChord<IPitch>)this).RightHand;

    int IComparable<IKeyboardChord>.CompareTo(IKeyboardChord? other)
        => KeyboardChordComparer.Instance.Compare(this, other);

    bool IEquatable<IKeyboardChord>.Equals(IKeyboardChord? other)
        => KeyboardChordEqualityComparer.Instance.Equals(this, other);
}

public class KeyboardChordComparer : KeyboardChordComparerBase<IKeyboardChord, IPitch>
{
    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
    public static readonly KeyboardChordComparer Instance = new();
}

public class KeyboardChordEqualityComparer : KeyboardChordEqualityComparerBase<IKeyboardChord, IPitch>
{
    /// <summary>
    /// Unlike the chord-class equality comparers, this one supplies only a pitch equality comparer
    /// and no ordering.
    /// </summary>
    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
    public static readonly KeyboardChordEqualityComparer Instance = new();
}

/*
 * Defines the pitch-based chord. The IChord interface carries default methods that rebuild the
 * chord's tones in several forms: as transposed pitches, as intervals measured from a pitch, or as
 * conformed classes. Each method returns a new object from a factory and leaves this one
 * unchanged. Chord itself only supplies the pitch comparers its base uses, plus the New factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous
{
  public interface IChord : IChord<IPitch>, ITransposable<IInterval, IChord>, IComparable<IChord>, IEquatable<IChord>
  {
    bool Contains(IPitch tone)
    {
      // Linear scan using the pitch equality comparer, so a match depends on that comparer rather
      // than on reference identity.
      return this.Tones.Any(t =>PitchEqualityComparer.Instance.Equals(t, tone));
    }

    /// <summary>
    /// Explicit implementation, callable only through an ITransposable&lt;IInterval, IChord&gt;
    /// reference.
    /// </summary>
    IChord ITransposable<IInterval, IChord>.Transpose(IInterval interval)
    {
      return Chord.New(this.Tones.Select(p => p.Transpose(interval)));
    }

    IRelativeChord RelativelyTo(IPitch pitch)
    {
      return RelativeChord.New(this.Tones.Select(p => p.GetIntervalFrom(pitch)));
    }

    IChordShape GetShapeFromBass() { return GetShapeFrom(this.Bass); }

    /// <summary>
    /// Builds the same interval list as RelativelyTo, but wraps it as a shape instead of a relative
    /// chord.
    /// </summary>
    IChordShape GetShapeFrom(IPitch pitch)
    {
      return ChordShape.New(this.Tones.Select(p => p.GetIntervalFrom(pitch)));
    }

    IChordClassBS GetClass(Fraction equivalenceRatio)
    {
      return ChordClassBS.New(
        Tones.Select(t => t.Conform(equivalenceRatio)),
        Bass.Conform(equivalenceRatio),
        Soprano.Conform(equivalenceRatio)
        );
    }

    IChordClassB GetChordClassB(Fraction equivalenceRatio)
    {
      return ChordClassB.New(
        Tones.Select(t => t.Conform(equivalenceRatio)),
        Bass.Conform(equivalenceRatio)
      );
    }

    int IComparable<IChord>.CompareTo(IChord other)
    {
      return ChordComparer.Instance.Compare(this, other);
    }

    bool IEquatable<IChord>.Equals(IChord other)
    {
      return ChordEqualityComparer.Instance.Equals(this, other);
    }    
  }

  public class Chord : ChordBase<IPitch>, IChord
  {
    protected override IEqualityComparer<IPitch> ToneEqualityComparer => PitchEqualityComparer.Instance;
    protected override IComparer<IPitch> ToneComparer => PitchComparer.Instance;

    public static IChord New(IEnumerable<IPitch> pitches)
    {
      return new Chord(pitches);
    }

    private Chord(IEnumerable<IPitch> pitches)
      : base(pitches)
    {
    }
  }
}

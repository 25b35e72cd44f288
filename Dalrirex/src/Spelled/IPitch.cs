/*
 * Models a spelled pitch in an equal division of the octave as a range, a note name and an
 * alteration, with most behavior supplied as default interface methods. Interval arithmetic tracks
 * letters as diatonic degrees (note name plus seven per range) and sound as enharmonic values, and
 * an alteration is what remains after the unaltered span is subtracted. Methods that move between
 * pitches and pitch classes first do the work on the class, then restore a range by comparing the
 * result with this pitch. A static helper class builds pitches, reinterprets spellings into
 * another tuning and picks extremes through a comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled {
  using static Math;

  public interface IPitch<TEdo> :
    Spelling.IPitch,
    Enharmonic.IPitch<TEdo>,
    IPitchClass<TEdo>,
    Continuous.IPitch,
    IGetConformedContinuousValue,
    ISetJust<Continuous.IPitch>,
    ICanonicallyConformablePitchSpace<IPitch<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
  {
    // IGetContinuousValue.

    double IGetContinuousValue.ContinuousValue => Enh.GetContinuousValue(EquivalenceRatio, TuningSystem.OctaveDivision, EnharmonicValue);

    double IGetContinuousValue.RoundedValue => Continuous.Op.Round(ContinuousValue);

    // Dalrirex.Common.ITransposable<IInterval<TEdo>, IPitch<TEdo>>.

    IPitch<TEdo> ITransposable<IInterval<TEdo>, IPitch<TEdo>>.Transpose(IInterval<TEdo> interval) {
      // The target letter wraps around the seven note names, and intervalRange counts the whole
      // octaves in the degree change, so a change of +10 from index 5 gives letter index 1 and one
      // whole octave.
      NoteName noteName = (NoteName)((int)NoteName + interval.DegreeChange).Modulo(7);
      int intervalRange = Abs(interval.DegreeChange) / 7;
      if (interval.IsDescending) {
        // Going down, a target letter index above the current one means the letters wrapped below
        // an octave boundary, so one more range is subtracted.
        int n = (int)noteName > (int)NoteName ? 1 : 0;
        int range = Range - intervalRange - n;
        // This is how far the unaltered target sits from this pitch in enharmonic steps. The
        // interval's own enharmonic value minus that distance becomes the alteration, so the
        // spelled result sounds exactly the interval's amount away.
        int encharmonicValue = new Pitch<TEdo>(range, noteName, 0).EnharmonicValue - EnharmonicValue;
        int alteration = interval.EnharmonicValue - encharmonicValue;
        return new Pitch<TEdo>(range, noteName, alteration);
      }
      else {
        // Going up, a target letter index below the current one means the letters wrapped past an
        // octave boundary; in the example above, 1 < 5 adds a third range on top of this one and
        // the whole octave.
        int n = (int)noteName < (int)NoteName ? 1 : 0;
        int range = Range + intervalRange + n;
        int encharmonicValue = new Pitch<TEdo>(range, noteName, 0).EnharmonicValue - EnharmonicValue;
        int alteration = interval.EnharmonicValue - encharmonicValue;
        return new Pitch<TEdo>(range, noteName, alteration);
      }
    }

    /// <summary>
    /// Moves by whole ranges only; the note name and alteration are kept unchanged.
    /// </summary>
    IPitch<TEdo> AddRange(int range) {
      return new Pitch<TEdo>(Range + range, NoteName, Alteration);
    }

    // Dalrirex.Common.IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>

    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetUnison() {
      return Interval<TEdo>.Unison;
    }

    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetIntervalFrom(IPitch<TEdo> other) {
      return other.GetIntervalTo(this);
    }

    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetIntervalTo(IPitch<TEdo> other) {
      // Degrees count letters across octaves, so the sign of degreeChange sets the direction of
      // the interval.
      int degreeFrom = (int)NoteName + Range * 7;
      int degreeTo = (int)other.NoteName + other.Range * 7;
      int degreeChange = degreeTo - degreeFrom;
      int translationValueFrom = other.EnharmonicValue - EnharmonicValue;
      // A unison has no direction to sign by, so the raw enharmonic difference becomes its value.
      if (degreeChange == 0) {
        return new Interval<TEdo>(degreeChange, translationValueFrom);
      }
      // This is the enharmonic value of the unaltered interval spanning this many degrees, and it
      // is the baseline for the alteration. The change in sound is signed by the direction of the
      // degree change, so sound moving against the letters gives a smaller interval.
      int unisonTranslationValueFrom = TuningSystem.GetEnharmonicValue(Abs(degreeChange));
      int alteration = Sign(degreeChange) * translationValueFrom - unisonTranslationValueFrom;
      return new Interval<TEdo>(degreeChange, alteration);
    }

    // Dalrirex.Common.IAbstractlyConformable<IPitch<TEdo>, IPitchClass<TEdo>>.

    IPitchClass<TEdo> IAbstractlyConformable<IPitch<TEdo>, IPitchClass<TEdo>>.Conform() => Conform();

    /// <summary>
    /// Drops the range, keeping only note name and alteration.
    /// </summary>
    new IPitchClass<TEdo> Conform() {
      return new PitchClass<TEdo>(NoteName, Alteration);
    }

    // own functions.

    public IPitch<TEdo> GetNext(params IPitchClass<TEdo>[] pitchClasses) {
      return GetNext(pitchClasses.AsEnumerable());
    }

    public IPitch<TEdo> GetNext(IEnumerable<IPitchClass<TEdo>> pitchClasses) {
      // The class-level next is found without regard to range; if it does not compare above this
      // pitch, it lies past the octave boundary and the next range is used.
      IPitchClass<TEdo> pitchClass = ((IPitchClass<TEdo>)this).GetNext(pitchClasses); int range = pitchClass.CompareTo(this) == 1 ? Range : Range + 1;
      return pitchClass.SetRange(range);
    }

    public IPitch<TEdo> GetPrevious(params IPitchClass<TEdo>[] pitchClasses) {
      return GetPrevious(pitchClasses.AsEnumerable());
    }

    public IPitch<TEdo> GetPrevious(IEnumerable<IPitchClass<TEdo>> pitchClasses) {
      // Mirror of GetNext: a previous class that does not compare below this pitch belongs to the
      // range beneath.
      IPitchClass<TEdo> pitchClass = ((IPitchClass<TEdo>)this).GetPrevious(pitchClasses); int range = pitchClass.CompareTo(this) == -1 ? Range : Range - 1;
      return pitchClass.SetRange(range);
    }

    public IPitch<TEdo> MinimizeAlterationEnharmonically() {
      IPitchClass<TEdo> mae = ((IPitchClass<TEdo>)this).MinimizeAlterationEnharmonically();
      // Respelling a class can cross an octave boundary between letters, so the same range may
      // land an octave off. If the enharmonic values differ, the range is shifted by one in the
      // direction this pitch lies.
      IPitch<TEdo> maeP = mae.SetRange(Range); int maeCompare = EnharmonicValue.CompareTo(maeP.EnharmonicValue);
      if (maeCompare == 0) {
        return maeP;
      }
      else {
        return mae.SetRange(Range + maeCompare);
      }
    }

    /// <summary>
    /// Ordering and equality both go through shared comparer instances, so every pitch compares by
    /// the same rules.
    /// </summary>
    int IComparable<IPitch<TEdo>>.CompareTo(IPitch<TEdo> other) {
      return PitchComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IPitch<TEdo>>.Equals(IPitch<TEdo> other) {
      return PitchEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
  }

  public static class Pitch {
    public static IPitch<TEdo> New<TEdo>(int range, NoteName noteName, int alteration) where TEdo : IEdo<TEdo> {
      return new Pitch<TEdo>(range, noteName, alteration);
    }

    /// <summary>
    /// Keeps the range and note name and rescales the alteration to the alteration fraction of TEdo.
    /// </summary>
    public static IPitch<TEdo> InterpretIn<TEdo>(Spelling.IPitch pitch) where TEdo : IEdo<TEdo> {
      return New<TEdo>(pitch.Range, pitch.NoteName, Edo.GetSingleton<TEdo>().ScaleAlteration(pitch.AlterationFraction, pitch.Alteration));
    }

    public static IPitch<TEdo> Max<TEdo>(params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo> {
      return Max<TEdo>(PitchComparer<TEdo>.Instance, pitches);
    }

    public static IPitch<TEdo> Max<TEdo>(IComparer<IPitch<TEdo>> comparer, params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo> {
      // Empty input is rejected here rather than letting the LINQ call fail.
      if (pitches.Length == 0) {
        throw new ArgumentNullException();
      }
      return pitches.AsEnumerable().Max(comparer);
    }

    public static IPitch<TEdo> Min<TEdo>(params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo> {
      return Min<TEdo>(PitchComparer<TEdo>.Instance, pitches);
    }

    public static IPitch<TEdo> Min<TEdo>(IComparer<IPitch<TEdo>> comparer, params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo> {
      if (pitches.Length == 0) {
        throw new ArgumentNullException();
      }
      return pitches.AsEnumerable().Min(comparer);
    }
  }
}

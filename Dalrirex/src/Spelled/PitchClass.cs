/*
 * Models a spelled pitch class for the tuning TEdo: a note name plus an integer alteration, with
 * the tuning taken from the Edo singleton. Its enharmonic value is folded into one octave so that
 * different spellings can be compared. ToString and Format go through a formatter.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

using IPitch = Dalrirex.Spelling.IPitch;
using IPitchClass = Dalrirex.Spelling.IPitchClass;

namespace Dalrirex.Spelled;

[DebuggerDisplay("{ToString()}")]
public partial class PitchClass<TEdo> :
  Dalrirex.Spelled.IPitchClass<TEdo>
  where TEdo : IEdo<TEdo> {
  public TEdo TuningSystem { get; }
  public NoteName NoteName { get; }
  public int Alteration { get; }
  public int ConformedEnharmonicValue { get; }
  public static IPitchClass<TEdo> C { get; }

  public PitchClass(NoteName noteName, int alteration) {
    // This is set first because the ConformedEnharmonicValue step below reads it.
    TuningSystem = Edo.GetSingleton<TEdo>();
    NoteName = noteName;
    Alteration = alteration;
    // The note's value plus the alteration is reduced by OctaveDivision, so alterations that cross
    // an octave boundary fold back to the same class.
    ConformedEnharmonicValue = IntExtensions.Modulo(TuningSystem.GetEnharmonicValue(noteName) + Alteration, TuningSystem.OctaveDivision);
  }

  override public string ToString() {
    return Format();
  }

  public string Format() {
    return Format(PitchFormatter.Instance);
  }

  public string Format(IFormatter<IPitchClass> formatter) {
    return formatter.Format(this);
  }

  static PitchClass() {
    C = new PitchClass<TEdo>(NoteName.C, 0);
  }
}

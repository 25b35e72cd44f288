/*
 * Models a spelled pitch for the tuning TEdo: the note name and alteration from the pitch class
 * base, plus an octave range, combined into one integer enharmonic value. Formatting uses a shared
 * formatter, and the static constructor builds C0, MinValue and MaxValue.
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
public partial class Pitch<TEdo> : PitchClass<TEdo>,
  Dalrirex.Spelled.IPitch<TEdo>
  where TEdo : IEdo<TEdo> {
  public int Range { get; }
  public int EnharmonicValue { get; }
  public static IPitch<TEdo> MinValue { get; }
  public static IPitch<TEdo> MaxValue { get; }
  public static IPitch<TEdo> C0 { get; }

  public Pitch(int range, NoteName noteName, int alteration) : base(noteName, alteration) {
    Range = range;
    // This relies on the base constructor having already set TuningSystem and Alteration. The
    // value is not wrapped, so each range step adds one OctaveDivision: with 12 divisions, range 4
    // adds 48.
    EnharmonicValue = TuningSystem.GetEnharmonicValue(noteName)
      + Alteration
      + TuningSystem.OctaveDivision * range;
  }

  override public string ToString() {
    return Format();
  }

  public string Format() {
    return Format(PitchFormatter.Instance);
  }

  public string Format(IFormatter<IPitch> formatter) {
    return formatter.Format(this);
  }

  static Pitch() {
    MinValue = new Pitch<TEdo>(0, NoteName.C, 0);
    MaxValue = new Pitch<TEdo>(9, NoteName.C, 0);
    C0 = new Pitch<TEdo>(0, NoteName.C, 0);
  }
}

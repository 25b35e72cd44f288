/*
 * Binds the generic keyboard chord equality base to continuous pitches.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  /// <summary>
  /// Compares keyboard chords with pitch equality.
  /// </summary>
  public class KeyboardChordEqualityComparer : KeyboardChordEqualityComparerBase<IKeyboardChord, IPitch>
  {
    public static readonly KeyboardChordEqualityComparer Instance = new KeyboardChordEqualityComparer();

    /// <summary>
    /// Pitches then match by rounded value, so tiny floating-point differences are ignored.
    /// </summary>
    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
  }
}

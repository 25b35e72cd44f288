/*
 * Singleton ordering for keyboard chords, used by IKeyboardChord.CompareTo, with the pitch
 * comparer supplied to the base.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class KeyboardChordComparer : KeyboardChordComparerBase<IKeyboardChord, IPitch>
  {
    public static readonly KeyboardChordComparer Instance = new KeyboardChordComparer();

    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
  }
}

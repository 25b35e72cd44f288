/*
 * Shared singleton comparer that orders chords, handing tone-by-tone comparison to the pitch
 * comparer plugged in here.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  public class ChordComparer : ChordComparerBase<IChord, IPitch>
  {
    public static readonly ChordComparer Instance = new ChordComparer();

    protected override IComparer<IPitch> _pitchComparer => PitchComparer.Instance;
  }
}

/*
 * Supplies the pitch-level equality that the shared chord equality base works from, and exposes
 * one shared instance for callers.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous
{
  /// <summary>
  /// Compares absolute chords with pitch equality.
  /// </summary>
  public class ChordEqualityComparer : ChordEqualityComparerBase<IChord, IPitch>
  {
    /// <summary>
    /// The class holds no per-use data, so one instance can serve every caller.
    /// </summary>
    public static readonly ChordEqualityComparer Instance = new ChordEqualityComparer();

    protected override IEqualityComparer<IPitch> _pitchEqualityComparer => PitchEqualityComparer.Instance;
  }
}

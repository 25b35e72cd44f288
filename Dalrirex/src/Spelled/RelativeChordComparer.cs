/*
 * Orders relative chords by plugging the spelled interval comparer into the shared chord comparer
 * base; one shared instance serves all callers.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Generic;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled {

  public class RelativeChordComparer<TEdo> : ChordComparerBase<IRelativeChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly RelativeChordComparer<TEdo> Instance = new RelativeChordComparer<TEdo>();

    protected override IComparer<IInterval<TEdo>> _pitchComparer => IntervalComparer<TEdo>.Instance;
  }
}

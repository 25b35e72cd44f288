/*
 * Tests relative chords for equality by giving the shared chord equality base the spelled interval
 * equality comparer, exposed as a single shared instance.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Generic;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled {

  public class RelativeChordEqualityComparer<TEdo> : ChordEqualityComparerBase<IRelativeChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo> {
    public static readonly RelativeChordEqualityComparer<TEdo> Instance = new RelativeChordEqualityComparer<TEdo>();

    protected override IEqualityComparer<IInterval<TEdo>> _pitchEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
  }
}

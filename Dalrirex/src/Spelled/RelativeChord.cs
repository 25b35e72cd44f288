/*
 * Implements the relative chord on the shared chord base, supplying the spelled interval comparers
 * that the base uses for tones and tone classes. Instances come only from New; the constructor
 * then derives EquivalenceRatio from ToneClasses.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled {
  public class RelativeChord<TEdo> : ConformableChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IRelativeChord<TEdo>
    where TEdo : IEdo<TEdo> {
    protected override IEqualityComparer<IIntervalClass<TEdo>> ClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
    protected override IComparer<IInterval<TEdo>> ToneComparer => IntervalComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// The constructor is private, so this factory is the only way to build one.
    /// </summary>
    public static IRelativeChord<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) { return new RelativeChord<TEdo>(intervals); }
    private RelativeChord(IEnumerable<IInterval<TEdo>> intervals) : base(intervals) {
      // Runs after the base constructor, so it reads the tone classes built from the given
      // intervals.
      EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
  }
}

/*
 * Relative chord class holding interval-class tones and a root, with bass and soprano passed to
 * the base as null.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Continuous
{
  public class RelativeChordClassR : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassR
  {
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public Fraction EquivalenceRatio { get; }

    public static IRelativeChordClassR New(IEnumerable<IIntervalClass> tones, IIntervalClass root)
    {
      return new RelativeChordClassR(tones, root);
    }

    RelativeChordClassR(IEnumerable<IIntervalClass> tones, IIntervalClass root)
      : base(tones, root, null, null)
    {
      // Taken from the same tones sequence the base received; a deferred query passed in is
      // evaluated again here.
      EquivalenceRatio = Op.GetAndValidateEquivalenceRatio<IIntervalClass>(tones);
    }

    /// <summary>
    /// Explicit IGetRoot implementation that forwards to the base's Root.
    /// </summary>
    IIntervalClass IGetRoot<IIntervalClass>.Root { get { return this.Root; } }
  }
}

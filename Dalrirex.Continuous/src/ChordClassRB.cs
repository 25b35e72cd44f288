using System.Collections.Generic;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Continuous;

public partial class ChordClassRB :
    Common.ChordClassBase<IPitchClass, IIntervalClass>,
    IChordClassRB,
    IChordClassB,
    IChordClassR
{
    protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer =>
        IntervalClassEqualityComparer.Instance;

    protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;
    
    public Fraction EquivalenceRatio { get; }
    
    /// <summary>
    /// Builds the chord from tones, a bass class and a root; the argument order is tones, bass, root.
    /// </summary>
    public static IChordClassRB New(
        IEnumerable<IPitchClass> tones,
        IPitchClass bassClass,
        IPitchClass root) =>
        new ChordClassRB(tones, bassClass, root);

    /// <summary>
    /// The base takes the root before the bass; the soprano is null. Only the tones give the ratio.
    /// </summary>
    private ChordClassRB(IEnumerable<IPitchClass> tones, IPitchClass bassClass, IPitchClass root)
        : base(tones, root, bassClass, null)
    {
        EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    }

    /// <summary>
    /// Explicit implementations expose the root and bass through the shared getter interfaces so
    /// generic code can read them as nullable.
    /// </summary>
    IPitchClass? Common.IGetRoot<IPitchClass>.Root => Root;

    IPitchClass? Common.IGetBassClass<IPitchClass>.BassClass => BassClass;
}

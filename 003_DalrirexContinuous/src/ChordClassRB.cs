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
    /// Builds the chord from tones, a bass class and a root; the constructor is not shown here, so
    /// the checks it applies are not visible.
    /// </summary>
    public static IChordClassRB New(
        IEnumerable<IPitchClass> tones,
        IPitchClass bassClass,
        IPitchClass root) =>
        new ChordClassRB(tones, bassClass, root);

    /// <summary>
    /// Explicit implementations expose the root and bass through the shared getter interfaces so
    /// generic code can read them as nullable.
    /// </summary>
    IPitchClass? Common.IGetRoot<IPitchClass>.Root => Root;

    IPitchClass? Common.IGetBassClass<IPitchClass>.BassClass => BassClass;
}

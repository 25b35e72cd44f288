/*
 * Builds a spelled chord class that has a bass tone class and a full soprano pitch on top of the
 * shared chord-class base. It supplies the spelled pitch-class and interval-class comparers that
 * the base uses for equality and ordering. The private constructor means instances come only from
 * New. The paired explicit getters send each interface view to the same base Soprano, BassClass
 * and SopranoClass.
 */
namespace Dalrirex.Spelled;

public class ChordClassBSx<TEdo> :
	ChordClassBase<IPitch<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>,
	IChordClassBSx<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
	protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

	public Fraction EquivalenceRatio { get; }

	public static IChordClassBSx<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitch<TEdo> soprano) =>
		new ChordClassBSx<TEdo>(tones, bassClass, soprano);

	private ChordClassBSx(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitch<TEdo> soprano)
		: base(tones, null, bassClass, null, null, soprano)
	{
		// The equivalence ratio is taken from the same tones sequence that the base constructor
		// received.
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}

	#region IGetSoprano

	IPitch<TEdo> IChordClassBSx<TEdo>.Soprano => base.Soprano;

	IPitch<TEdo> IGetSoprano<IPitch<TEdo>, IPitchClass<TEdo>>.Soprano => base.Soprano;

	#endregion

	#region IGetBassClass

	IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => base.BassClass;

	IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => base.BassClass;

	#endregion

	#region IGetSopranoClass

	IPitchClass<TEdo> IChordClassS<TEdo>.SopranoClass => base.SopranoClass;

	IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => base.SopranoClass;

	#endregion
}

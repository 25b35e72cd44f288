/*
 * Builds a spelled chord class from pitch classes and hands the shared base the pitch-class
 * comparers it needs. It also records the equivalence ratio that the tones share.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClass<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
	IChordClass<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
	protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;

	public Fraction EquivalenceRatio { get; }

	public static IChordClass<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones) =>
		new ChordClass<TEdo>(tones);

	private ChordClass(IEnumerable<IPitchClass<TEdo>> tones)
		: base(tones, null, null, null)
	{
		// Reads the equivalence ratio from the tones through the helper, which also applies its
		// own check, so every chord made through New gets it.
		EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
	}
}

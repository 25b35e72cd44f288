/*
 * Works like the plain chord class but also passes a bass pitch class to the shared base. The
 * equivalence ratio is taken from the tones alone, and the bass is exposed through two interface
 * views.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassB<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>,
	IChordClassB<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
	protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;


	public Fraction EquivalenceRatio { get; }

	public static IChordClassB<TEdo> New(
		IEnumerable<IPitchClass<TEdo>> tones,
		IPitchClass<TEdo> bass) =>
		new ChordClassB<TEdo>(tones, bass);

	private ChordClassB(
		IEnumerable<IPitchClass<TEdo>> tones,
		IPitchClass<TEdo> bass)
		: base(tones, null, bass, null)
	{
		EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(tones);
	}
	/// <summary>
	/// Both explicit members return the BassClass that the base stored from the constructor's bass
	/// argument, so either view sees the same value.
	/// </summary>
	IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
	IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
}

/*
 * Provides the concrete relative chord class with a soprano. Its tones and soprano are interval
 * classes, and the shared base class holds them. Interval-class comparers are supplied for tones,
 * intervals and ordering. The equivalence ratio is derived from the tones during construction.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class RelativeChordClassS<TEdo>
	: ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
		IRelativeChordClassS<TEdo>
	where TEdo : IEdo<TEdo> {
	/// <summary>
	/// Tones and intervals are both interval classes here, so one equality comparer serves both.
	/// </summary>
	protected override IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer =>
		IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer =>
		IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
	public Fraction EquivalenceRatio { get; }


	public static IRelativeChordClassS<TEdo> New(
		IEnumerable<IIntervalClass<TEdo>> tones,
		IIntervalClass<TEdo> soprano) {
		return new RelativeChordClassS<TEdo>(tones, soprano);
	}


	public RelativeChordClassS(
		IEnumerable<IIntervalClass<TEdo>> tones,
		IIntervalClass<TEdo> soprano) : base(tones, null, null, soprano) {
		// Op reads the given tones, works out their common equivalence ratio and validates it
		// before the object is finished.
		EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}


	/// <summary>
	/// These explicit implementations expose the base class's SopranoClass under its spelled
	/// interval-class type.
	/// </summary>
	IIntervalClass<TEdo> IRelativeChordClassS<TEdo>.SopranoClass => SopranoClass;

	IIntervalClass<TEdo> IGetSopranoClass<IIntervalClass<TEdo>>.SopranoClass => SopranoClass;
}

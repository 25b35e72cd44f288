/*
 * Decides equality of relative chord classes with a soprano using spelled interval-class
 * comparers.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class RelativeChordClassSEqualityComparer<TEdo>
	: ChordClassSEqualityComparerBase<IRelativeChordClassS<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo> {
	public static readonly RelativeChordClassSEqualityComparer<TEdo> Instance = new();
	/// <summary>
	/// The base receives both an equality comparer and an ordering comparer for interval classes.
	/// </summary>
	protected override IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer =>
		IntervalClassEqualityComparer<TEdo>.Instance;

	protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

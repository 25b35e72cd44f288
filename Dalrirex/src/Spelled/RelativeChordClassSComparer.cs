/*
 * Orders relative chord classes with a soprano by comparing their members as spelled interval
 * classes.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class RelativeChordClassSComparer<TEdo>
	: ChordClassSComparerBase<IRelativeChordClassS<TEdo>, IIntervalClass<TEdo>>
	where TEdo : IEdo<TEdo> {
	public static readonly RelativeChordClassSComparer<TEdo> Instance = new();
	/// <summary>
	/// This comparer is the one the base class uses to order the chord's members.
	/// </summary>
	protected override IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}

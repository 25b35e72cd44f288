/*
 * Decides equality of chord classes that carry a bass through the shared base, which gets spelled
 * pitch-class equality and ordering from here; Instance is the shared comparer.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassBEqualityComparer<TEdo> : ChordClassBEqualityComparerBase<IChordClassB<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassBEqualityComparer<TEdo> Instance = new ChordClassBEqualityComparer<TEdo>();

	protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer =>
		PitchClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

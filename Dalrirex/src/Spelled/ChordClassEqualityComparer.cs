/*
 * Decides equality of chord classes without a bass through the shared base, which is given both
 * spelled pitch-class equality and the pitch-class ordering it uses.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassEqualityComparer<TEdo> : ChordClassEqualityComparerBase<IChordClass<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassEqualityComparer<TEdo> Instance = new ChordClassEqualityComparer<TEdo>();

	protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer =>
		PitchClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

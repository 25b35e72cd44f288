/*
 * Orders chord classes without a bass through the shared base, which gets spelled pitch-class
 * ordering from this subclass.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassComparer<TEdo> : ChordClassComparerBase<IChordClass<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordClassComparer<TEdo> Instance = new ChordClassComparer<TEdo>();

	protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

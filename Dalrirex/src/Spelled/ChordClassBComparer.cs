/*
 * Orders chord classes that carry a bass through the shared base logic, which gets spelled
 * pitch-class ordering from here; Instance is the shared comparer.
 */
using Dalrirex.Common;

namespace Dalrirex.Spelled;

public class ChordClassBComparer<TEdo> : ChordClassBComparerBase<IChordClassB<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
    public static readonly ChordClassBComparer<TEdo> Instance = new ChordClassBComparer<TEdo>();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

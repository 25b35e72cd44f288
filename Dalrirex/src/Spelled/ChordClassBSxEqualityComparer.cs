/*
 * Tests spelled bass-and-soprano chord classes for equality by giving the shared base the spelled
 * pitch and pitch-class equality comparers plus a pitch-class ordering; this Instance hides any
 * base Instance.
 */
namespace Dalrirex.Spelled;

public class ChordClassBSxEqualityComparer<TEdo> : ChordClassBSxEqualityComparerBase<IChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
	protected override IEqualityComparer<IPitchClass<TEdo>> _pitchClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

	public new static readonly ChordClassBSxEqualityComparer<TEdo> Instance = new();
}

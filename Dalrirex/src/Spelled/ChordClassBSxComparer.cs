/*
 * Orders spelled bass-and-soprano chord classes by giving the shared base the spelled pitch and
 * pitch-class comparers; Instance hides any base Instance.
 */
namespace Dalrirex.Spelled;

public class ChordClassBSxComparer<TEdo> : ChordClassBSxComparerBase<IChordClassBSx<TEdo>, IPitch<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
	protected override IComparer<IPitchClass<TEdo>> _pitchClassComparer => PitchClassComparer<TEdo>.Instance;

	public new static readonly ChordClassBSxComparer<TEdo> Instance = new();
}

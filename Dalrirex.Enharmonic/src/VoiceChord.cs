/*
 * Defines a chord of pitch voices whose shared behaviour comes from the generic base, with these
 * overrides supplying the pitch and pitch-class comparers it uses. Instances are built only
 * through New because the constructor is private.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public class 
VoiceChord<TEdo> : ConformableVoiceChordBase<
		IPitch<TEdo>, IPitchClass<TEdo>>,
		IVoiceChord<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected override 
		IEqualityComparer<IPitchClass<TEdo>> 
	ClassEqualityComparer 
	=> PitchClassEqualityComparer<TEdo>.Instance;
	protected override 
		IEqualityComparer<IPitch<TEdo>> 
	ToneEqualityComparer 
	=> PitchEqualityComparer<TEdo>.Instance;
	protected override IComparer<IPitch<TEdo>> 
	ToneComparer 
	=> PitchComparer<TEdo>.Instance;


	public Fraction 
	EquivalenceRatio { get; }

	public static IVoiceChord<TEdo> 
	New(IEnumerable<IPitch<TEdo>> voices)
	{
		return new VoiceChord<TEdo>(voices);
	}

	private VoiceChord(IEnumerable<IPitch<TEdo>> voices)
		: base(voices)
	{
		// This runs after base(voices), so ToneClasses is read from an already constructed base.
		EquivalenceRatio = 
			Op.GetAndValidateEquivalenceRatio(this.ToneClasses);
	}
}

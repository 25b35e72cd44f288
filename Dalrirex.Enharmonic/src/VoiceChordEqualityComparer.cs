/*
 * Decides voice chord equality by giving the generic base the pitch equality comparer, so pitches
 * match on enharmonic value.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordEqualityComparer<TEdo> 
	: VoiceChordEqualityComparerBase<IVoiceChord<TEdo>, 
		IPitch<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly VoiceChordEqualityComparer<TEdo> 
		Instance = new();
	
	protected override IEqualityComparer<IPitch<TEdo>> 
	_pitchEqualityComparer 
		=> PitchEqualityComparer<TEdo>.Instance;
}

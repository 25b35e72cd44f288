/*
 * Orders pitch voice chords by plugging the enharmonic-value pitch ordering, which puts nulls
 * first, into the generic base comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordComparer<TEdo> 
	: VoiceChordComparerBase<IVoiceChord<TEdo>, 
		IPitch<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly VoiceChordComparer<TEdo> 
		Instance 
		= new();

	protected override IComparer<IPitch<TEdo>> 
	_pitchComparer  
		=> PitchComparer<TEdo>.Instance;
}

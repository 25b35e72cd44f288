/*
 * Orders interval shapes by handing the generic base the enharmonic-value interval comparer, with
 * null intervals placed first.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordShapeComparer<TEdo> 
	: VoiceChordShapeComparerBase<IVoiceChordBShape<TEdo>, IInterval<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly VoiceChordShapeComparer<TEdo> 
		Instance 
		= new();

	protected override IComparer<IInterval<TEdo>> 
	_intervalComparer 
		=> IntervalComparer<TEdo>.Instance;
}

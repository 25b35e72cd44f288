/*
 * Tests shape equality by giving the generic base the interval equality comparer, so intervals
 * with equal enharmonic value match.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class VoiceChordShapeEqualityComparer<TEdo> 
	: VoiceChordShapeEqualityComparerBase<
		IVoiceChordBShape<TEdo>, IInterval<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly VoiceChordShapeEqualityComparer<TEdo> 
		Instance 
		= new();

	protected override IEqualityComparer<IInterval<TEdo>> 
	_intervalEqualityComparer 
		=> IntervalEqualityComparer<TEdo>.Instance;
}

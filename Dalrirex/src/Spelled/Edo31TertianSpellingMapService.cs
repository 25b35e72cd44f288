/*
 * Supplies no chord-degree spelling maps for 31-EDO, so the base GetSpellingMaps yields an empty
 * sequence.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class Edo31TertianSpellingMapService : TertianSpellingMapService<Edo31>
{
	protected internal override IEnumerable<IIntervalSpellingMap<Edo31>> GetChordDegreeSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<Edo31> chordClassShape)
	{
		return Enumerable.Empty<IIntervalSpellingMap<Edo31>>();
	}
}

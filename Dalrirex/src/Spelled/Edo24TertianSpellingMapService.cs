/*
 * Supplies no chord-degree spelling maps for 24-EDO, so the base GetSpellingMaps yields an empty
 * sequence.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class Edo24TertianSpellingMapService : TertianSpellingMapService<Edo24>
{
	protected internal override IEnumerable<IIntervalSpellingMap<Edo24>> GetChordDegreeSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<Edo24> chordClassShape)
	{
		return Enumerable.Empty<IIntervalSpellingMap<Edo24>>();
	}
}

/*
 * Turns a collection of spelled intervals into a full tertian spelling map that covers every step
 * of the EDO. GetSpellingMaps asks the subclass for candidate maps, spells the chord shape with
 * each, and rebuilds a complete map from the resulting intervals. GetPrototype spells the shape
 * with the map built from the shape's own intervals.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public abstract class TertianSpellingMapService<TEdo> : ITertianSpellingMapService<TEdo>
	where TEdo : IEdo<TEdo>
{
	protected internal abstract IEnumerable<IIntervalSpellingMap<TEdo>> GetChordDegreeSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<TEdo> chordClassShape);
	public IChordPrototypeShape<TEdo> GetPrototype(IChordClassRShape<TEdo> chordClass) => GetSpellingMap(chordClass.Intervals).Spell(chordClass);

	public IEnumerable<ITertianSpellingMap<TEdo>> GetSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<TEdo> chordClassShape)
		=> GetChordDegreeSpellingMaps(chordClassShape)
				.Select(m => m.Spell(chordClassShape))
				.Select(s => GetSpellingMap(s.Intervals));

	public ITertianSpellingMap<TEdo> GetSpellingMap(IReadOnlyCollection<IIntervalClass<TEdo>> spelledIntervals)
	{
		const bool allExtensionsOptional = true;

		var eachDegree = spelledIntervals
				.GroupBy(i => i.ConformedDegree)
				.ToDictionary(g => g.Key, g => g.ToArray());

		// Degrees 2 to 7 each get an entry, 0 when absent, so the later lookups by degree never
		// miss.
		var stackCounts = new Dictionary<int, int>();

		for (var d = 2; d <= 7; d++)
		{
			if (eachDegree.TryGetValue(d, out var toPrioritize))
				stackCounts[d] = toPrioritize.Length;
			else
				stackCounts[d] = 0;
		}

		var has3 = eachDegree.ContainsKey(3);
		var has4 = eachDegree.ContainsKey(4);
		var has7 = eachDegree.ContainsKey(7);

		var isSuspended = spelledIntervals.Any(i => i.ConformedDegree == 5 && i.ConformedAlteration < 0);
		// Because allExtensionsOptional is a true constant, the stack-count limits have no effect,
		// and each flag depends only on has3, has4, has7 and isSuspended.
		var has5of6suspension = 
			(allExtensionsOptional ||
			stackCounts[6] <= 1) && 
			(has7 || (isSuspended && has7));

		var has7of6suspension = 
			(allExtensionsOptional || 
			stackCounts[4] <= 1) && 
			(has3 || (isSuspended && has7));

		var has9of6suspension = 
			(allExtensionsOptional || 
			stackCounts[2] <= 1) && 
			(has3 || (has4 & has7) || (isSuspended && has7));

		var spellMap = new Dictionary<Dalrirex.Enharmonic.IIntervalClass<TEdo>, IInterval<TEdo>>(new Dalrirex.Enharmonic.IntervalClassEqualityComparer<TEdo>());

		var by6or7ExtensionSpelling =
			new ConformedIntervalExtensionPriorityComparer<TEdo>();

		foreach (KeyValuePair<int, IIntervalClass<TEdo>[]> pair in eachDegree)
		{
			var stackedIntervals =
				pair.Value
					.Order(by6or7ExtensionSpelling)
					.ToArray();

			var degree = pair.Key;
			// Shifts the ranges for degrees 2, 4 and 6 up by one when the matching suspension flag
			// is set.
			var stackLead = degree switch
			{
				2 when has9of6suspension => 1,
				4 when has7of6suspension => 1,
				6 when has5of6suspension => 1,
				_ => 0,
			};

			for (var stackIndex = 0; stackIndex < stackedIntervals.Length; stackIndex++)
			{
				var toSpell = stackedIntervals[stackIndex];
				// Range is the lead plus the position in the ordered stack, capped at 1; lead 0
				// with indices 0, 1, 2 gives 0, 1, 1, and lead 1 gives 1 throughout.
				var range = stackLead + stackIndex;

				if (allExtensionsOptional)
					range = Math.Min(range, 1);

				spellMap[toSpell] = toSpell.SetRange(range);
			}
		}

		// Each flag compares neighbouring stack counts, and the fill loop uses it to decide which
		// of two degrees an in-between step takes.
		var has9of11 = stackCounts[2] >= stackCounts[3];
		var has11of13 = stackCounts[3] >= stackCounts[4];
		var has13_2 = stackCounts[4] > stackCounts[5];
		var has9_2 = stackCounts[5] >= stackCounts[6];
		var has9_3 = stackCounts[6] >= stackCounts[7];

		// Fills every step of the octave not already spelled, choosing the degree from the step
		// measured in 24ths of the octave and the neighbouring stack counts; for example 5/24
		// becomes a 3rd only when degree 2 holds at least as many intervals as degree 3.
		var edo = Edo.GetSingleton<TEdo>();
		for (int i = 1; i < edo.OctaveDivision; i++)
		{
			var toSpell = Dalrirex.Enharmonic.IntervalClass.New<TEdo>(i);
			if (!spellMap.ContainsKey(toSpell))
			{
				// In 12-EDO, step 7 scales to 14 and is always degree 5, while step 3 scales to 6
				// and becomes degree 3 or 2 depending on has9of11.
				var degree = (int)Math.Round(i * 24.0 / edo.OctaveDivision) switch
				{
					<= 4 => 2,
					<= 7 => has9of11 ? 3 : 2,
					<= 8 => 3,
					<= 9 => has11of13 ? 4 : 3,
					<= 11 => 4,
					<= 13 => has13_2 ? 5 : 4,
					<= 14 => 5,
					<= 15 => has9_2 ? 6 : 5,
					<= 18 => 6,
					<= 20 => has9_3 ? 7 : 6,
					_ => 7,
				};

				var spelledForDegree = toSpell.SpellForDegreeChange(degree - 1);

				var stackLead = degree switch
				{
					2 when has9of6suspension => 1,
					4 when has7of6suspension => 1,
					6 when has5of6suspension => 1,
					_ => 0,
				};

				// Filled steps are ranked after the degree's given intervals plus the lead, and
				// unlike the given intervals this range is not capped.
				var stackIndex =
					stackCounts[degree] +
					stackLead;

				spellMap[toSpell] = spelledForDegree.SetRange(stackIndex);

			}
		}

		// The map is built from every value, both the given intervals and the filled steps.
		return TertianSpellingMap<TEdo>.Create(spellMap.Values);
	}
}

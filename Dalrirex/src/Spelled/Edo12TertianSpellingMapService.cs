/*
 * Builds the candidate 12-EDO spelling maps for a chord shape by adding alternatives for values 3,
 * 6, 8 and 9 to a fixed list of spellings. The choice for 9 is made first and feeds the choices
 * for 6, 8 and 3, so each map is one consistent path through those branches. A branch that yields
 * nothing drops its path.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class Edo12TertianSpellingMapService : TertianSpellingMapService<Edo12>
{
	protected internal override IEnumerable<IIntervalSpellingMap<Edo12>> GetChordDegreeSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<Edo12> chordClassShape)
	{
		var props = new ChordEnharmonicProperties(chordClassShape);

		var constants = new List<IIntervalClass<Edo12>>
		{
			IntervalClass<Edo12>.Unison,
			IntervalClass.New<Edo12>(1, -1),
			IntervalClass.New<Edo12>(1, 0),
			IntervalClass.New<Edo12>(2, 0),
			IntervalClass.New<Edo12>(3, 0),
			IntervalClass.New<Edo12>(4, 0),
			IntervalClass.New<Edo12>(6, -1),
			IntervalClass.New<Edo12>(6, 0),
		};

		// The query forms a cross product: each candidate for 9 is paired with each compatible
		// candidate for 6, then 8, then 3, and every combination becomes one map.
		return (
			from enh9 in GetSpellingForEnharmonic9(props)
			from enh6 in GetSpellingForEnharmonic6(props, enh9)
			from enh8 in GetSpellingForEnharmonic8(props, enh9, enh6)
			from enh3 in GetSpellingForEnharmonic3(props, enh6, enh8)
			select constants.Append(enh3).Append(enh6).Append(enh8).Append(enh9))
			.Select(intervals => IntervalSpellingMap<Edo12>.Create(intervals));
	}

	/// <summary>
	/// Yields up to two spellings. For {3,6,9} there is a diminished triad and no avoid note, so
	/// only the first spelling is yielded, because the second test fails.
	/// </summary>
	private IEnumerable<IIntervalClass<Edo12>> GetSpellingForEnharmonic9(ChordEnharmonicProperties props)
	{
		if (props.ContainsDiminishedTriad || props.ContainsDefectiveDiminished7th)
		{
			if (!props.HasDiminishedChordAvoidNote)
				yield return IntervalClass.New<Edo12>(6, -2);
		}
		if (!props.ContainsDiminishedTriad || props.HasDiminishedChordAvoidNote)
		{
			if (props.Has3rd || props.IsSuspended)
				yield return IntervalClass.New<Edo12>(5, 0);
		}
	}

	private IEnumerable<IIntervalClass<Edo12>> GetSpellingForEnharmonic6(
		ChordEnharmonicProperties props,
		IIntervalClass<Edo12> enh9)
	{
		if (enh9.ConformedDegree == 7)
		{
			yield return IntervalClass.New<Edo12>(4, -1);
		}
		else
		{
			var hasDefective6th = props.HasMajor6th && enh9.ConformedDegree == 6;
			var hasDefectiveMinor2ndAnd3rd = props.HasMinor6th && (props.HasMinor2nd || props.HasMinor3rd);

			// Starts at 1 and counts reasons against the natural 6th; any added reason disables
			// it, so a minor chord reaches 2 and canHaveNatural6th becomes false.
			var null6th =
				1 +
				(props.IsMinor ? 1 : 0) +
				(hasDefectiveMinor2ndAnd3rd && !props.IsSuspended ? 1 : 0) +
				(props.HasPerfect5th && props.HasMinor6th && !props.IsSuspended ? 1 : 0)
				;

			var canHaveNatural6th = null6th <= 1;

			var include_b5 =
				props.IsMinor ||
				!props.HasPerfect5th && !hasDefective6th|| // has when 6th role not fulfilled yet
				props.HasPerfect5th && hasDefectiveMinor2ndAnd3rd ||
				props.HasPerfect5th && props.HasMinor6th && !props.IsSuspended
				;

			var exclude_b5 =
				props.IsSuspended ||
				props.HasMajor3rd && props.HasMajor7th;

			if (canHaveNatural6th && !props.IsMinor)
				yield return IntervalClass.New<Edo12>(3, 1);

			if (include_b5 && !exclude_b5)
				yield return IntervalClass.New<Edo12>(4, -1);
		}
	}

	private IEnumerable<IIntervalClass<Edo12>> GetSpellingForEnharmonic8(
		ChordEnharmonicProperties props,
		IIntervalClass<Edo12> enh9,
		IIntervalClass<Edo12> enh6)
	{
		// If enh9 is not degree 7 and enh6 is neither degree 5 nor 4, nothing is yielded and that
		// combination leaves the query.
		if (enh9.ConformedDegree == 7 || enh6.ConformedDegree == 5)
		{
			yield return IntervalClass.New<Edo12>(5, -1);
		}
		else if (enh6.ConformedDegree == 4)
		{
			if (props.HasMajor3rd && !props.HasAltered2nd && !props.HasMajor6th)
				yield return IntervalClass.New<Edo12>(4, 1);
			else
				yield return IntervalClass.New<Edo12>(5, -1);
		}
	}

	private IEnumerable<IIntervalClass<Edo12>> GetSpellingForEnharmonic3(
		ChordEnharmonicProperties props,
		IIntervalClass<Edo12> enh6,
		IIntervalClass<Edo12> enh8)
	{
		// Always one spelling, whatever the arguments, so this step neither multiplies nor removes
		// combinations.
		yield return IntervalClass.New<Edo12>(2, -1);
	}
}

/*
 * Reduces a chord shape's intervals to the set of their conformed enharmonic values and exposes
 * one flag for each value from 1 to 11. It also derives flags such as minor, suspended and
 * diminished, which the 12-EDO spelling service reads when it picks spellings.
 */
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

internal class ChordEnharmonicProperties
{

	public bool HasMinor2nd { get; }
	public bool HasMajor2nd { get; }
	/// <summary>
	/// Augmented 2nd, 4th and 5th and diminished 7th share a value with another quality, so they
	/// read that flag instead of storing their own; for example, value 3 sets both HasMinor3rd and
	/// HasAugmented2nd.
	/// </summary>
	public bool HasAugmented2nd => HasMinor3rd;

	public bool HasMinor3rd { get; }
	public bool HasMajor3rd { get; }

	public bool HasPerfect4th { get; }
	public bool HasAugmented4th => HasDiminished5th;

	public bool HasDiminished5th { get; }
	public bool HasPerfect5th { get; }
	public bool HasAugmented5th => HasMinor6th;

	public bool HasMinor6th { get; }
	public bool HasMajor6th { get; }
	public bool HasDiminished7th => HasMajor6th;

	public bool HasMinor7th { get; }
	public bool HasMajor7th { get; }

	public bool IsMinor { get; }
	public bool Has3rd { get; }
	public bool HasAltered2nd { get; }

	public bool IsSuspended { get; }

	public bool HasDiminishedChordAvoidNote { get; }

	public bool ContainsDiminishedTriad { get; }
	public bool ContainsDefectiveDiminished7th { get; }

	public ChordEnharmonicProperties(Dalrirex.Enharmonic.IChordClassRShape<Edo12> chord)
	{
		// As a set, a value that occurs several times counts once, and each flag asks only whether
		// its value is present.
		var intervalClassConformedEnharmonics = chord.Intervals
				.Select(i => i.ConformedEnharmonicValue)
				.ToHashSet();

		HasMinor2nd = intervalClassConformedEnharmonics.Contains(1);
		HasMajor2nd = intervalClassConformedEnharmonics.Contains(2);

		HasMinor3rd = intervalClassConformedEnharmonics.Contains(3);
		HasMajor3rd = intervalClassConformedEnharmonics.Contains(4);

		HasPerfect4th = intervalClassConformedEnharmonics.Contains(5);
		HasDiminished5th = intervalClassConformedEnharmonics.Contains(6);
		HasPerfect5th = intervalClassConformedEnharmonics.Contains(7);

		HasMinor6th = intervalClassConformedEnharmonics.Contains(8);
		HasMajor6th = intervalClassConformedEnharmonics.Contains(9);
		HasMinor7th = intervalClassConformedEnharmonics.Contains(10);
		HasMajor7th = intervalClassConformedEnharmonics.Contains(11);

		IsMinor = HasMinor3rd && !HasMajor3rd;
		Has3rd = HasMinor3rd || HasMajor3rd;

		HasAltered2nd = HasMinor2nd || HasAugmented2nd;

		// For example, values {5,7} give true, while {4,5,7} give false because a major 3rd is
		// present.
		IsSuspended =
				!HasMinor3rd && !HasMajor3rd &&
				(HasMinor2nd || HasMajor2nd || HasPerfect4th || HasAugmented4th);

		HasDiminishedChordAvoidNote = HasMinor2nd || HasMajor3rd || HasPerfect5th || HasMinor7th;

		ContainsDiminishedTriad = HasMinor3rd && HasDiminished5th;
		// True for {3,9} or {6,9}, but not for {9} alone.
		ContainsDefectiveDiminished7th = (HasMinor3rd || HasDiminished5th) && HasDiminished7th;
	}
}
